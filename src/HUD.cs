/*
 * Runs the in-game HUD. It relays the tap and special controls to static events that gameplay code
 * subscribes to, and mirrors GameManager's score, distance and lives updates onto sprite texts and
 * life icons. Awake finds the child buttons by name, subscribes to GameManager and replaces the
 * inspector references with components found on children; OnDestroy removes those subscriptions.
 * Block and Unblock toggle the button colliders, while BlockEvents and UnblockEvents only suppress
 * press events.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUD : MonoBehaviour
{
    public delegate void OnButtonAction(bool pressed);
    /// <summary>
    /// Each event receives true on press and false on release.
    /// </summary>
    public static event OnButtonAction OnMoveButtonAction;
    public static event OnButtonAction OnAttackButtonAction;
    public static event OnButtonAction OnPauseButton;
		
	ControlButton tapButton;
    ControlButton specialButton;
    Transform pauseButton;
		
	public List<Life> lives;

	public SpriteText score;
	public SpriteText distance;
	public UIStateToggleBtn continueFairy;
	public UIStateToggleBtn fadingMask;
	public Transform[] hideButtonsOnPC;
	
	private static HUD _instance;
	
	public bool onAttackBlocked 	= false;
	public bool onMoveBlocked 		= false;

	public static HUD Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (HUD)FindObjectOfType(typeof(HUD));
            }

            return _instance;
        }
    }

    /// <summary>
    /// Static events outlive the HUD object, so Awake clears them to drop handlers left by an
    /// earlier instance, for example after a scene reload.
    /// </summary>
    public static void ResetEvents()
    {
        OnMoveButtonAction  = null;
        OnAttackButtonAction = null;
        OnPauseButton       = null;
    }
		
	void Awake()
	{
		_instance = this;
        ResetEvents();
		GameManager.OnScoreUpdated += OnScoreUpdated;
		GameManager.OnDistanceUpdated += OnDistanceUpdated;
		GameManager.OnLivesUpdated += OnLivesUpdated;
        tapButton = transform.FindChild("TapButton").GetComponent<ControlButton>();
        tapButton.OnPress += OnMovePress;
        tapButton.OnRelease += OnMoveRelease;
        
        specialButton = transform.FindChild("SpecialButton").GetComponent<ControlButton>();
        specialButton.OnPress += OnAttackPress;
        specialButton.OnRelease += OnAttackRelease;
        
        pauseButton = transform.FindChild("PauseButton");
        
        // Lives are rebuilt from every child of "Wood" whose name contains "Life"; OnLivesUpdated
        // later reads the number after that prefix.
        lives = new List<Life>();
		Transform wood = transform.FindChild("Wood");

		foreach (Transform child in wood)
		{
			if (child.name.Contains("Life"))
			{
				lives.Add(child.GetComponent<Life>());
			}
		}

		Transform scoreTransform = transform.FindChild("Score");
		score = scoreTransform.GetComponent<SpriteText>() ;
		
		Transform dist = transform.FindChild("Distance");
		distance = dist.GetComponent<SpriteText>() ;
		
		Transform cont = transform.FindChild("Continue");
		continueFairy = cont.GetComponent<UIStateToggleBtn>() ;
		
		// The renderers in hideButtonsOnPC are hidden only when running in the Unity editor on
		// macOS or Windows.
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			for(int i = 0; i < hideButtonsOnPC.Length; i++)
			{
				hideButtonsOnPC[i].renderer.enabled = false;
			}
		}
        
	}
	
	void OnDestroy()
	{
		GameManager.OnScoreUpdated -= OnScoreUpdated;
		GameManager.OnDistanceUpdated -= OnDistanceUpdated;
		GameManager.OnLivesUpdated -= OnLivesUpdated;
        tapButton.OnPress -= OnMovePress;
        tapButton.OnRelease -= OnMoveRelease;
        tapButton = null;
        specialButton.OnPress -= OnAttackPress;
        specialButton.OnRelease -= OnAttackRelease;
        specialButton = null;
    }

	
	public void BlockEvents()
	{
		onAttackBlocked = true;
		onMoveBlocked = true;
	}
	
	public void UnblockEvents()
	{
		onAttackBlocked = false;
		onMoveBlocked = false;
	}
	
    public void Block()
    {
        if (tapButton.GetComponent<BoxCollider>() != null)
            tapButton.GetComponent<BoxCollider>().enabled = false;
        if (specialButton.GetComponent<BoxCollider>() != null)
            specialButton.GetComponent<BoxCollider>().enabled = false;
        if (pauseButton.GetComponent<BoxCollider>() != null)
            pauseButton.GetComponent<BoxCollider>().enabled = false;
    }

    public void Unblock()
    {
        if (tapButton.GetComponent<BoxCollider>() != null)
            tapButton.GetComponent<BoxCollider>().enabled = true;
        if (specialButton.GetComponent<BoxCollider>() != null)
            specialButton.GetComponent<BoxCollider>().enabled = true;
        if (pauseButton.GetComponent<BoxCollider>() != null)
            pauseButton.GetComponent<BoxCollider>().enabled = true;
    }
	
	public void OnLivesUpdated(int livesNumber)
	{
		// TrimStart strips any leading L, i, f or e characters, so "Life3" yields 3; a name
		// without a trailing number makes int.Parse throw. With livesNumber 2 and maxLives 3,
		// Life1 and Life2 are on, Life3 is visible but off and Life4 is deactivated.
		char[] lifeLetters = "Life".ToCharArray();
        foreach (Life life in lives)
        {
            int lifeNumber = int.Parse(life.name.TrimStart(lifeLetters));
			life.Enable(lifeNumber <= livesNumber);
			life.gameObject.active = lifeNumber <= LifeManager.Instance.maxLives;
        }
	}
	
	public void OnDistanceUpdated(int distance)
	{
        this.distance.Text = distance.ToString();
	}
	
	public void OnScoreUpdated(int score)
	{
        this.score.Text = score.ToString();
	}
	
	public void OnContinueFairyUpdate(bool turnOffOn)
	{
        // State 0 means on and state 1 means off, the same mapping Life.Enable uses.
        continueFairy.SetState(turnOffOn ? 0 : 1);
	}

	public void OnFadingMaskUpdated(bool turnOffOn)
	{
	}
	
	public void OnMovePress()
	{
        if (OnMoveButtonAction != null && !onMoveBlocked)
            OnMoveButtonAction(true);
	}

	/// <summary>
	/// The release is forwarded even while moves are blocked, so a press that got through before
	/// BlockEvents still receives its matching false.
	/// </summary>
	public void OnMoveRelease(bool on)
	{
        if (OnMoveButtonAction != null)
		{
            OnMoveButtonAction(false);
		}
	}
	
	public void OnAttackPress()
	{
        if (OnAttackButtonAction != null && !onAttackBlocked)
		{
            OnAttackButtonAction(true);
		}
	}

	public void OnAttackRelease(bool on)
	{
        // The special attack sound plays on every release, including a slide off the button or a
        // blocked attack.
        AudioControl.Instance.specialAttack.Play();
        if (OnAttackButtonAction != null)
            OnAttackButtonAction(false);
	}
}
