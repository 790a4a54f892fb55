/*
 * Pause popup controller. Awake hides the children but leaves the root active, so Update keeps
 * reading keys. Pause blocks the HUD, shows the popup and an ad, and pauses the game. Unpause
 * reverses these steps. Space and keypad Enter always unpause. Escape toggles the pause only while
 * the missions and help panels are inactive.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour {

	public UIButton specialButton, actionButton, pauseButton;
	public Options enableSoundButton;

	public Transform helpTransform;
	public Transform missionsTransform;

	private bool paused;
	
	void Awake(){
		paused = false;
		// Deactivating everything and then reactivating the root hides the children while this
		// script keeps running.
		gameObject.SetActiveRecursively (false);
		gameObject.active = true;
	}

	void OnEnable()
	{
		paused = false;
	}

	//Called by button
	public void Pause()
	{
		HUD.Instance.Block();

		ShowPopup ();
		GameManager.Pause (true);
		paused = true;
	}

	//Called by button and keyboard
	public void Unpause()
	{
		Debug.Log("Pause - Unpause");
		PersistentObject.Instance.hideAd();
		HidePopup ();
		HUD.Instance.Unblock ();
		GameManager.Pause (false);
		paused = false;
	}

	
	// Update is called once per frame
	void Update () {
		//Responsable for calling button functions
		if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown (KeyCode.KeypadEnter)) {
			// Space or Enter calls Unpause even when the game is not paused.
			Unpause();
		} else if (Input.GetKeyDown (KeyCode.Escape) && !missionsTransform.gameObject.active && !helpTransform.gameObject.active) {
			if(!paused)
			{
				Pause ();
			} else
			{
				Unpause ();
			}
		}
	}

	public void ShowPopup()
	{
		// The ad sits 100 pixels above the bottom, scaled on narrower screens: a width of 480
		// gives 75. Its x position is the screen centre minus 320.
		float adOffset = 100f; 
		if(Screen.width < 640)
		{
			float scale = Screen.width/640f;
			adOffset = scale*adOffset;
		}
		PersistentObject.Instance.displayAd(Screen.width/2-320, Screen.height - (int) adOffset);
		// The flag is set before the options button is reactivated by the call below.
		enableSoundButton.mustIgnoreOnEnable = true;
		gameObject.SetActiveRecursively (true);
	}
	
	
	public void HidePopup()
	{
		gameObject.SetActiveRecursively (false);
		gameObject.active = true;
	}
	
	//Function called by button behaviour
	private void Retry()
	{
		Debug.Log("Pause - Retry");
		PersistentObject.Instance.hideAd();
		FlurryAgent.logEvent ("Retry Option", false);
		Unpause ();
		Application.LoadLevel("GameScene");
	}

	private void Quit()
	{
		Unpause();
		Time.timeScale = 1f;
		Application.LoadLevel ("StartMenuScene");
	}
}
