/*
 * Drives a popup that offers to continue the run. Open blocks the HUD buttons, shows the popup and
 * pauses the game. Yes calls AvatarChangesManager.EnableContinue(true) and re-enables the HUD and
 * its own buttons, while No loads ResultsScene, unpauses and hides the popup. The singleton falls
 * back to a scene search until Awake has run.
 */
using UnityEngine;

public class ContinuePopupControl : MonoBehaviour
{
	public PauseControl pauseControl;
	
    public UIButton specialButton;
    public UIButton actionButton;
    public UIButton pauseButton;
    public ConsumableItemData fairyItemData;
	
	private static ContinuePopupControl _instance;
	
	public static ContinuePopupControl Instance
    {
        get
        {
            // Before Awake assigns _instance, the first access searches the scene and caches the
            // result; it stays null if no such object exists.
            if (_instance == null)
            {
                _instance = (ContinuePopupControl)FindObjectOfType(typeof(ContinuePopupControl));
            }

            return _instance;
        }
    }

    void Awake()
    {
		_instance = this;
	}

	public static void Open()
	{
		HUD.Instance.Block();
		Instance.Show();
		GameManager.Pause(true);
	}

	//PopupButton
	public void Yes()
	{
	
		HUD.Instance.Unblock();
		
		AvatarChangesManager.EnableContinue(true);
		
		Instance.gameObject.SetActiveRecursively(false);
		
		Unblock();
	}

	public void No()
	{
		Application.LoadLevel("ResultsScene");
		
		Instance.gameObject.SetActiveRecursively(false);
		GameManager.Pause(false);
		Unblock();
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

	// Use this for initialization
	void Start()
	{
		// The popup is hidden at scene load, so the object must start active for Awake and Start
		// to run at all.
		Instance.gameObject.SetActiveRecursively(false);
	}

	public void Show()
	{
		Instance.gameObject.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
