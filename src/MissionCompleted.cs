/*
 * Banner that slides down from its start height, holds for waitSeconds, then slides back up to
 * above its start. ShowDialog fills in the mission name and icon, ticks the checkbox and restarts
 * the animation. Awake publishes the object as Instance. Update does nothing while no mission is
 * shown or while the tutorial is running.
 */
using UnityEngine;
using System.Collections;

public class MissionCompleted : MonoBehaviour {

	public float height { get; set; }
	public float speed { get; set; }

	private bool isCompleted = false;
	private bool entering = false;

	private float startPosition;

	private float waitSeconds { get; set; }
	private float timeWaited { get; set; }

	public static MissionCompleted Instance;
	
	private Transform missionObject;

	/// <summary>
	/// Yields one frame at a time while the banner is entering and less than half the hold time has
	/// passed. With waitSeconds at 3, it finishes after 1.5 seconds of hold. It returns at once
	/// when no mission is shown.
	/// </summary>
	public static IEnumerator WaitToEntering()
	{
		if (Instance.isCompleted) {
			while( Instance.entering && Instance.timeWaited < Instance.waitSeconds/2)
			{
				yield return null;
			}
		}
	}

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// Speed scales with screen height against 640 pixels, so a 1280-pixel screen moves the
		// banner at 260 units per second.
		float scale = Screen.height/640f;

		// The target is one sixth of the screen height below the start position.
		height = transform.position.y - Screen.height/6;
		speed = 130f*scale;

		isCompleted = false;
		entering = true;

		waitSeconds = 3f; //For show in the screen
		timeWaited = 0;

		startPosition = transform.position.y;
		missionObject = transform.FindChild("Mission");
	}
	
	// Update is called once per frame
	void Update () {
		if (!isCompleted || TutorialManager.Instance.isRunning()) {
			return;
		}

		float distance = Time.deltaTime * speed;

		Vector3 currentPosition = transform.position;

		if (entering) {
			// The hold timer runs only once the banner has passed the target; the return keeps the
			// banner still while it holds.
			if(currentPosition.y < height) //Finish entering
			{
				timeWaited += Time.deltaTime;
				if(timeWaited < waitSeconds) //wait for a few seconds
					return;
				else
					entering = false;
			}
			transform.Translate(0, -distance, 0);
		} else {	//exiting
			transform.Translate(0, distance, 0);

			// This compares the position from before this frame's move.
			if(currentPosition.y > startPosition)
			{
				isCompleted = false;
			}
		}
	}

	public void ShowDialog(Mission mission)
	{
		Transform name = missionObject.FindChild ("Name");
		SpriteText nameText = name.GetComponent<SpriteText>();

		Transform checkTransform = missionObject.FindChild ("Checkbox");
		Checkbox check = checkTransform.GetComponent<Checkbox>();

		nameText.Text = mission.getName ();
		checkTransform.renderer.material = mission.getIcon ();
		check.Check ();

		isCompleted = true;
		entering = true;
		// Resetting the timer gives each new mission the full hold time.
		timeWaited = 0; //reset waiting time
	}
}
