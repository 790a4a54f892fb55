/*
 * On Awake, immediately loads the scene named in sceneName unless that field is empty.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	// Variables
	
	public string sceneName;

	// MonoBehaviour Methods

	void Awake()
	{
		if ( !sceneName.Equals(string.Empty)) {
			Application.LoadLevel(sceneName);
		}
	}
}
