/*
 * Keeps its game object alive across scene loads from Awake onward.
 */
using UnityEngine;

public class MakePersistent : MonoBehaviour
{
	// MonoBehaviour Methods
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
