/*
 * Update moves the character only while it is in Flying mode and the game isn't paused, and it
 * reads the height limits from PlatformController. When the countdown ends it hands back through
 * Character.TransformToMode. Reset has to run before each flight, because it sets the starting
 * speed, the countdown and the flying camera height.
 */
using UnityEngine;

/// <summary>
/// Flight: forward at Speed.x, a press flaps up, gravity pulls down, height kept inside the
/// platform limits. After flightTime the character transforms back to running.
/// </summary>
public class Flying : MonoBehaviour, IMovement
{
	public Vector3 Speed = new Vector3(14, 0, 0);
	public float flapSpeed = 9;
	public float gravity = 20;
	public float flightTime = 8;
	public string deathAnimation = "death";

	public Character.Mode mode { get; set; }
	public Vector3 speed { get; set; }
	public Vector3 acceleration { get; set; }

	private Character character;
	private float currentTime;

	private static Flying _instance;
	public static Flying Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Flying)) as Flying;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
		mode = Character.Mode.Flying;
		// Acceleration is fixed from gravity at Awake, so changing gravity later has no effect on
		// the fall.
		acceleration = new Vector3(0, -gravity, 0);
	}

	void Start ()
	{
		character = Character.Instance;
	}

	void Update ()
	{
		if (character.mode != mode || GameManager.isPaused())
			return;

		// Vertical speed carries over, while horizontal speed is forced to Speed.x, and gravity
		// changes only y. For example, with speed.y 9, gravity 20 and deltaTime 0.05, the y speed
		// becomes 8.
		Vector3 velocity = speed;
		velocity.x = Speed.x;
		velocity += acceleration * Time.deltaTime;

		Range limit = PlatformController.Instance.limit;
		Vector3 position = character.myTransform.position + velocity * Time.deltaTime;
		// Crossing either limit clamps the height and zeroes the vertical speed, so the next frame
		// starts vertically from rest.
		if (position.y < limit.min || position.y > limit.max)
		{
			position.y = Mathf.Clamp(position.y, limit.min, limit.max);
			velocity.y = 0;
		}
		character.myTransform.position = position;
		speed = velocity;

		currentTime -= Time.deltaTime;
		if (currentTime <= 0)
			character.TransformToMode(Character.Mode.Running);
	}

	public void Move (bool pressed)
	{
		if (!pressed || character.mode != mode)
			return;
		// A flap replaces the vertical speed with flapSpeed rather than adding to it.
		speed = new Vector3(Speed.x, flapSpeed, 0);
		AudioControl.Instance.flyAudio.Play();
	}

	public void OnLevelUpdated (Level level)
	{
		// Speed.x grows with each level, and Update copies it into the velocity every frame.
		Speed.x += level.speedIncrease;
	}

	public void Reset ()
	{
		speed = new Vector3(Speed.x, 0, 0);
		currentTime = flightTime;
		Range limit = PlatformController.Instance.limit;
		CameraFlying.Instance.cameraHeight = (limit.min + limit.max) / 2;
	}

	public void ShowDeathAnimation ()
	{
		character.meshs.flying.animation.Play(deathAnimation);
	}
}
