/*
 * On start, hides the exit button on iPhone players and saves the profile.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public Transform ExitButton;
	// Use this for initialization
	void Start () 
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			ExitButton.gameObject.SetActiveRecursively(false);
		}
		
		Profile.Save();
	}
}
