using UnityEngine;

public class MissionGroup : MonoBehaviour 
{
	// Text key of the group's name
	public string Name;
	public Material Icon;
}
