/*
 * Singleton tutorial message panel that lerps toward either a show position or a hide position.
 * Show activates the panel, sets its text key and can force-pause the game; Hide slides it out and
 * always lifts the forced pause. Once DisableWhenHide has been called, the panel deactivates
 * itself and calls TutorialManager.DisableAll when it is near the hide position.
 */
using UnityEngine;

public class TutorialInfo : MonoBehaviour {

	protected static float moveSpeed;
	
	protected static Vector3 showPosition;
	protected static Vector3 hidePosition;

	
	protected bool disableWhenHide;
	
	protected bool showing = false;
	protected Vector3 toPosition;
	protected Transform myTransform;
	protected bool paused;

	private static TutorialInfo instance;
	public TutorialHighlight highlight;

	public LanguageText infoText;

	/// <summary>
	/// If the property is read before Awake has run, it falls back to searching the scene.
	/// </summary>
	public static TutorialInfo Instance{
		get{
			if(!instance){
				instance = (TutorialInfo) FindObjectOfType(typeof(TutorialInfo));
			}
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}
	
	protected void Start () {
		
		myTransform = transform;
		
		moveSpeed = 10f;

		// Both positions are computed once in Start from the screen height.
		showPosition = new Vector3(0, Screen.height*0.35f , 0);
		hidePosition = new Vector3(0,Screen.height/2 + 64,0);

		toPosition = hidePosition;
	
	}

	protected void Update () {
		// Each frame covers a fraction of the remaining distance: at 0.016 seconds, 0.32 of the
		// way.
		myTransform.position = Vector3.Lerp(myTransform.position, toPosition, FakeDeltaTime.DeltaTime*20);
		
		// This keeps firing on every frame in which the panel is within 0.2 of the hide position.
		if(disableWhenHide && Vector3.Distance(myTransform.position, hidePosition) < 0.2f)
		{
			gameObject.SetActiveRecursively(false);
			TutorialManager.Instance.DisableAll();
		}
	}

	public void Show(string textKey, bool changePause, Vector3 highlightPosition)
	{
		Show (textKey, changePause);
		highlight.Show (highlightPosition);
	}

	public void Show(string textKey, bool changePause)
	{
		gameObject.SetActiveRecursively (true);
		infoText.UpdateTextKey (textKey);
		StateChanged (true, changePause, showPosition);
	}

	public void Hide()
	{
		// Passing true clears the forced pause even when Show did not set it.
		StateChanged (false, true, hidePosition);
		highlight.Hide ();
	}

	protected void StateChanged(bool newState, bool changePause, Vector3 newPosition)
	{
		if (changePause) {
			GameManager.ForcePause(newState);
			paused = newState;
		}
		
		showing = newState;
		toPosition = newPosition;
	}

	public void DisableWhenHide()
	{
		disableWhenHide = true;
	}

	public void DisableTutorial()
	{
		Profile.RunTutorial = false;
	}

	public void Unpause()
	{
		GameManager.ForcePause (false);
		paused = false;
	}

	public bool isPaused(){
		return paused;
	}

	public bool isShowing(){
		return showing;
		}
}
