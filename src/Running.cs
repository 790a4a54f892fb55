/*
 * Moves the character through its CharacterController while it is in Running mode. The x speed is
 * set to Speed.x on every frame, the y speed builds up from gravity, and it is zeroed on landing.
 * Move handles jump presses: grounded and doubleJumped choose between a ground jump, one air jump,
 * or nothing. OnLevelUpdated raises Speed.x, and PlatformController reads jumpSpeed, gravity and
 * Speed to size its gaps.
 */
using UnityEngine;

/// <summary>
/// Ground movement: runs along x at Speed.x under gravity, jumps on a press when grounded and once
/// more in the air (a counted double jump).
/// </summary>
public class Running : MonoBehaviour, IMovement
{
	/// <summary>
	/// Speed is the horizontal run speed. The lowercase speed is the current velocity, carried from
	/// frame to frame.
	/// </summary>
	public Vector3 Speed = new Vector3(12, 0, 0);
	public float jumpSpeed = 16;
	public float doubleJumpSpeed = 14;
	public float gravity = 45;
	public string hitAnimation = "hit";
	public string runAnimation = "run";

	public int doubleJumpCounter { get; set; }
	public bool BlockMovement { get; set; }
	public Character.Mode mode { get; set; }
	public Vector3 speed { get; set; }
	public Vector3 acceleration { get; set; }

	private Character character;
	private bool doubleJumped;
	private bool grounded;
	private bool leftScreen;

	private static Running _instance;
	public static Running Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Running)) as Running;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
		mode = Character.Mode.Running;
		// Built once from gravity, so changing gravity later does not change the acceleration.
		acceleration = new Vector3(0, -gravity, 0);
	}

	void Start ()
	{
		character = Character.Instance;
	}

	void Update ()
	{
		if (character.mode != mode || GameManager.isPaused() || BlockMovement)
			return;

		Vector3 velocity = speed;
		velocity.x = Speed.x;
		// Gravity is applied before the move. A grounded character with y velocity 0 moves at
		// −0.75 after one 1/60 s frame, which keeps the controller pressed into the ground so
		// isGrounded reports contact.
		velocity += acceleration * Time.deltaTime;
		character.controller.Move(velocity * Time.deltaTime);

		if (character.controller.isGrounded)
		{
			// The sound plays only on the frame the character lands after being airborne.
			if (!grounded)
				AudioControl.Instance.landingAudio.Play();
			grounded = true;
			doubleJumped = false;
			leftScreen = false;
			velocity.y = 0;
		}
		else
		{
			grounded = false;
			CheckOutOfScreen();
		}
		speed = velocity;
	}

	private void CheckOutOfScreen ()
	{
		// The out-of-screen count goes up at most once per airborne period, and only while rising,
		// judged by the previous frame's velocity. A viewport y above 1 is past the top edge.
		if (leftScreen || speed.y <= 0)
			return;
		if (Camera.main.WorldToViewportPoint(character.myTransform.position).y > 1)
		{
			leftScreen = true;
			character.outOfScreenCount++;
		}
	}

	public void Move (bool pressed)
	{
		if (!pressed || BlockMovement || character.mode != mode)
			return;

		Vector3 velocity = speed;
		if (grounded)
		{
			velocity.y = jumpSpeed;
			// grounded is cleared at once, so a second press before the next Update counts as the
			// air jump.
			grounded = false;
			EdgeJump.Instance.Jumped(character.myTransform.position.x);
		}
		else if (!doubleJumped)
		{
			velocity.y = doubleJumpSpeed;
			doubleJumped = true;
			doubleJumpCounter++;
		}
		else
		{
			return;
		}
		speed = velocity;
		AudioControl.Instance.jumpAudio.Play();
	}

	public void OnLevelUpdated (Level level)
	{
		// The increase accumulates with every level, and nothing in this class resets it.
		Speed.x += level.speedIncrease;
	}

	public void Reset ()
	{
		speed = Vector3.zero;
		grounded = false;
		doubleJumped = false;
		leftScreen = false;
	}

	public void AnimationHit ()
	{
		Animation animation = character.meshs.running.animation;
		animation.Play(hitAnimation);
		animation.CrossFadeQueued(runAnimation);
	}
}
