/*
 * The player character. The mode setter decides which mesh is shown, and the movement property
 * picks the Running or Flying controller that supplies speed and acceleration and handles
 * move-button presses. Awake subscribes to HUD and GameManager events, and OnDestroy removes those
 * handlers. Update runs its checks only each time GameManager.UpdateTime has elapsed, tracking
 * flight distance and reporting a fall below the platform limit as a death.
 */
using UnityEngine;

public class Character : MonoBehaviour 
{
	public enum Mode { Running = 1, Flying = 2, StartingBoost = 3, Transforming = 4, Dead = 5 };
	[System.Serializable]
	public class Meshs
	{
		public GameObject running;
		public GameObject flying;
		public GameObject ragdoll;
		public GameObject comet;
	}
	public SkinnedMeshRenderer runningSkin;
	public Character.Meshs meshs;
	public int flightDistance = 0;
	private int initialPosition = 0;
	public TrailRenderer trail;
	private float initTrailTime;
	private bool cometActivated = false;
	public bool CometMode
	{
		get
		{
			return cometActivated;
		}
		set
		{
			// Comet mode changes only while Running or in StartingBoost; in other modes the call
			// is ignored and cometActivated keeps its value.
			if (mode != Character.Mode.Running && mode != Character.Mode.StartingBoost)
				return;
			meshs.comet.SetActiveRecursively(value);
			runningSkin.enabled = !value;
			// The trail is hidden in comet mode by zeroing its time, and it is restored to the
			// value captured in Awake.
			trail.time = value ? 0 : initTrailTime;
			cometActivated = value;
		}
	}

	public int flightPoints;
	public Character.Mode initialMode;

	private Character.Mode _mode;

	public Transform myTransform { get; set; }
	public CharacterController controller { get; set; }
	public int lives { get; set; }
	public Character.Mode mode 
	{
		get
		{
			return _mode;
		}
		set
		{
			_mode = value;
			// Transforming and StartingBoost store the mode but leave the current meshes shown;
			// other modes show just the matching running, flying or ragdoll mesh.
			if (_mode == Character.Mode.Transforming)
				return;
			if (value != Character.Mode.StartingBoost)
			{
				meshs.running.SetActiveRecursively(value == Character.Mode.Running);
				meshs.flying.SetActiveRecursively(value == Character.Mode.Flying);
				meshs.ragdoll.SetActiveRecursively(value == Character.Mode.Dead);
			}
		}
	}
	IMovement movement
	{ 
		get
		{
			// Reading this while Running resets flightDistance to 0; any mode but Flying uses the
			// running controller.
			switch (mode)
			{
				case Character.Mode.Running:
					flightDistance = 0;
					return Running.Instance;
				case Character.Mode.Flying:
					return Flying.Instance;
				default:
					return Running.Instance;
			}
		}
	}
	public Vector3 speed
	{
		get
		{
			return movement.speed;
		}
	}
	public Vector3 RunningSpeed
	{
		get
		{
			return Running.Instance.Speed;
		}
		set
		{
			Running.Instance.Speed = value;
		}
	}
	public Vector3 FlyingSpeed
	{
		get
		{
			return Flying.Instance.Speed;
		}
		set
		{
			Flying.Instance.Speed = value;
		}
	}
	public Vector3 acceleration
	{
		get
		{
			return movement.acceleration;
		}
	}
	public Equipment[] equipments { get; set; }


	private static Character _instance;
	public static Character Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Character)) as Character;
			}
			return _instance;
		}
	}

	void Awake () 
	{
		_instance = this;
		HUD.OnMoveButtonAction += OnMoveButtonAction;
		GameManager.OnLevelUpdated += OnLevelUpdated;
		GameManager.OnLivesUpdated += OnLivesUpdated;
		outOfScreenCount = 0;
		myTransform = transform;
		mode = Character.Mode.Running;
		lives = 3;
		initTrailTime = trail.time;
		controller = GetComponent<CharacterController>();
	}
	
	void Start () 
	{
	}

	void OnDestroy ()
	{
		HUD.OnMoveButtonAction -= OnMoveButtonAction;
		GameManager.OnLevelUpdated -= OnLevelUpdated;
		GameManager.OnLivesUpdated -= OnLivesUpdated;
	}

	void MyUpdate()
	{
		if (GameManager.isPaused())
			return;

		FlyDistance();
	}

	private float timePassed = 0;
	void Update () 
	{
		if (GameManager.isPaused())
			return;

		// Checks run once the accumulated time reaches UpdateTime; e.g. UpdateTime 0.1 at 60 fps
		// fires roughly every sixth frame.
		timePassed += Time.deltaTime;
		if (timePassed < GameManager.UpdateTime)
			return;
		timePassed = 0;		

		MyUpdate();

		if (Fell())
		{
			AudioControl.Instance.characterDeathAudio.Play();
			GameManager.CharacterDead(false);
		}
	}

	public void GoToInitialMode ()
	{
		mode = initialMode;
	}

	

	private bool Fell ()
	{	
		if (mode == Character.Mode.Running)
		{
			// A fall counts only while Running, once the character is more than 10 units below the
			// platform limit's minimum.
			if (myTransform.position.y < PlatformController.Instance.limit.min - 10)
			{
				return true;
			}
		}
		return false;
	}

	private void OnLevelUpdated (Level level)
	{
		Running.Instance.OnLevelUpdated(level);
		Flying.Instance.OnLevelUpdated(level);
	}

	private void OnLivesUpdated (int lives)
	{
		if (lives == 0)
			GameManager.CharacterDead(true);
	}

	public int outOfScreenCount = 0;

	private void OnMoveButtonAction (bool pressed)
	{
		movement.Move(pressed);
	}
	
	public void Reset ()
	{
		// Respawns on the next platform if the character is past the current platform's x origin,
		// otherwise on the current one.
		bool isOnNextPlatform = myTransform.position.x > PlatformController.Instance.currentPlatform.myTransform.position.x;
		Platform platform = isOnNextPlatform ? PlatformController.Instance.nextPlatform : PlatformController.Instance.currentPlatform;
		myTransform.position = platform.GetRespawnPosition();
		mode = Character.Mode.Running;
		movement.Reset();
		CameraRunning.Instance.FixCamera();
	}

	public void TransformToMode (Character.Mode mode)
	{
		CometMode = false;
		Transforming.Instance.TransformToMode(mode);
		// This x is the baseline for FlyDistance; e.g. starting at 120.7 and reaching 175.2 gives
		// 175 - 120 = 55.
		initialPosition = (int) myTransform.position.x;
	}

	public int DoubleJumps ()
	{
		return Running.Instance.doubleJumpCounter;
	}

	private void FlyDistance ()
	{
		if (Instance.mode == Character.Mode.Flying)
			flightDistance = ((int) Instance.myTransform.position.x) - initialPosition;
	}
}
