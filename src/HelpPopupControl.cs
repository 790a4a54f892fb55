/*
 * Shows the help panel that matches the character's mode, flying or on the ground. Showing it
 * hides the pause popup and disables the button colliders. Play, or Space and Return while it is
 * active, hides it, restores the colliders, hides the ad and unpauses, while Back returns to the
 * pause popup. Keyboard instructions appear only in the Unity editor.
 */
using UnityEngine;

public class HelpPopupControl : MonoBehaviour
{
	private GameObject terrainHelp;
	private GameObject flyHelp;
	public PauseControl pausePopup;
    public UIButton specialButton;
    public UIButton actionButton;
    public UIButton pauseButton;
	public Transform pcInstructions;
	public CurrentMissions currentMissions;
	
	bool isFromPause = false;
	
	void Awake()
	{
		terrainHelp = transform.FindChild("terrainHelp").gameObject;
        flyHelp = transform.FindChild("flyHelp").gameObject;
	}
	
	void Start()
	{
	}
	
	public void ShowHelp()
	{
		ShowHelp(false);
	}
	
	public void ShowHelp(bool isFromPause)
	{
		this.isFromPause = isFromPause;
		
		// Any mode other than Flying gets the terrain help.
		if (GameManager.Instance.character.mode == Character.Mode.Flying)
			ShowFlyHelp();
		else
			ShowTerrainHelp();
		
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			pcInstructions.gameObject.SetActiveRecursively(true);
		}
		else
		{
			pcInstructions.gameObject.SetActiveRecursively(false);
		}
	}

	public void ShowHelpFromPause()
	{
		ShowHelp(true);
	}
	
	private void ShowTerrainHelp()
	{
        pausePopup.HidePopup();
        // Activating the whole popup re-enables both help panels, so the other panel has to be
        // turned off afterwards.
        transform.gameObject.SetActiveRecursively(true);
        Block();
        flyHelp.SetActiveRecursively(false);
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
			Play();
	}
	
	public void Play()
	{
		transform.gameObject.SetActiveRecursively(false);
		Unblock();
		Debug.Log("Help - Play");
		PersistentObject.Instance.hideAd();
		GameManager.Pause(false);
	}
	
	public void Back()
	{
		// Back does not call Unblock, so the button colliders stay disabled while the pause popup
		// is back on screen.
		transform.gameObject.SetActiveRecursively(false);
		pausePopup.ShowPopup();
	}
	
	private void ShowFlyHelp()
	{
		pausePopup.HidePopup();
        transform.gameObject.SetActiveRecursively(true);
        Block();
        terrainHelp.SetActiveRecursively(false);
	}

    private void Block()
    {
        if (specialButton.GetComponent<BoxCollider>() != null)
            specialButton.GetComponent<BoxCollider>().enabled = false;
        if (actionButton.GetComponent<BoxCollider>() != null)
            actionButton.GetComponent<BoxCollider>().enabled = false;
        if (pauseButton.GetComponent<BoxCollider>() != null)
            pauseButton.GetComponent<BoxCollider>().enabled = false;
    }

    private void Unblock()
    {
        if (specialButton.GetComponent<BoxCollider>() != null)
            specialButton.GetComponent<BoxCollider>().enabled = true;
        if (actionButton.GetComponent<BoxCollider>() != null)
            actionButton.GetComponent<BoxCollider>().enabled = true;
        if (pauseButton.GetComponent<BoxCollider>() != null)
            pauseButton.GetComponent<BoxCollider>().enabled = true;
    }
}
