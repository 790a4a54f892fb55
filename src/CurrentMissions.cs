/*
 * Shows the missions dispatched for this run before play starts. Start pauses the game, disables
 * the three button colliders and fills the slots. Space, Return or a call to Play hides the popup,
 * restores the colliders and starts the game through GameManager.Play. ShowPopup and HidePopup
 * only toggle the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurrentMissions : MonoBehaviour
{
    public UIButton specialButton;
    public UIButton actionButton;
    public UIButton pauseButton;
	
	void Awake()
	{
	}
	
	void Update()
	{
		// Update only runs while the popup object is active, so the keys stop acting once Play
		// deactivates it.
		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return))
			Play();
	}
	
	public void ShowPopup()
	{
		transform.gameObject.SetActiveRecursively(true);
	}
	
	public void HidePopup()
	{
		transform.gameObject.SetActiveRecursively(false);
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
	
	private void Play()
	{
		transform.gameObject.SetActiveRecursively(false);
		Unblock();
		GameManager.Play();
	}
	
	// Use this for initialization
	void Start()
	{
        GameManager.Pause(true);
        Block();
		List<Mission> missions = MissionDispatcher.getLastDispatchedMissions();
		
		for (int i = 0; i < 3; i++)
		{
			// With fewer than three missions the later slots get null; with two missions, "Mission
			// 3" is deactivated by ConfigureMission.
			Mission mission = i < missions.Count ? missions[i] : null;
			ConfigureMission("Mission " + (i + 1), mission);
		}
	}

	private void ConfigureMission(string parentName, Mission mission)
	{
		Transform parent = transform.FindChild(parentName);

		if (mission == null)
		{
			parent.gameObject.SetActiveRecursively(false);
			return;
		}

		Transform name = parent.FindChild("Name");
		Transform description = parent.FindChild("Description");
		Transform checkbox = parent.FindChild("Checkbox");
        // The font adjusters are initialised before any text is set; the name is shown as given,
        // while the description is a key translated by LanguageManager.
        name.GetComponent<LanguageFontAdjust>().Init();
        description.GetComponent<LanguageFontAdjust>().Init();
        name.GetComponent<SpriteText>().Text = mission.getName();
        description.GetComponent<SpriteText>().Text = LanguageManager.GetText(mission.getDescription());
		checkbox.transform.renderer.material = mission.getIcon();
	}
}
