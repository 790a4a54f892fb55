/*
 * Immediately loads the scene named in levelToLoadOnSuccess when it starts.
 */
using UnityEngine;

public class AppUp : MonoBehaviour
{
	public TextMesh textMessage;
	public string levelToLoadOnSuccess = "StartGame";

	void Start ()
	{
		Application.LoadLevel(levelToLoadOnSuccess);
	}
}
