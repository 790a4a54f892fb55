// Stand-in for EZ GUI's SimpleSprite: a plain sprite; the scripts only find it and reach its GameObject.
using UnityEngine;

public class SimpleSprite : MonoBehaviour
{
}
