/*
 * Runs the starting boost. Active switches the character to StartingBoost mode and disables its
 * CharacterController, so Update moves the transform directly. In UP it heads for a point at the
 * right edge, 80% of the way up the screen, until the current platform begins at least Distance
 * past the start. In DOWN it aims at a landing point on that platform, and within 2 units
 * Desactive restores Running mode and the controller.
 */
using UnityEngine;

public class StartingBoost : EquipInGame 
{
	public SkinnedMeshRenderer runningMesh;
	public float minimumSpeed;
	public float[] distances;

	private float initPosition;
	private CharacterController controller;
	private Vector3 landingPosition = Vector3.zero;
	private Collider landingCollider;
	private enum BoostState { UP, DOWN };
	private BoostState boostState;

	private float Distance
	{
		get { return distances[level]; }
	}

	private float Speed
	{
		// Speed scales with distance; e.g. minimumSpeed 10 with distances 100 at index 0 and 150
		// at index 2 gives 15 at Level 3.
		get { return Distance * minimumSpeed / distances[0]; }
	}

	public override void Active (int level)
	{
		Level = level;
		initPosition = Character.Instance.myTransform.position.x;
		Character.Instance.CometMode = true;
		gameObject.SetActiveRecursively(true);
		boostState = BoostState.UP;
		Character.Instance.GetComponent<CharacterController>().enabled = false;
		Character.Instance.mode = Character.Mode.StartingBoost;
		PlatformController.Instance.FastUpdateTime();
	}

	public override void Desactive ()
	{
		Character.Instance.CometMode = false;
		gameObject.SetActiveRecursively(false);
		Character.Instance.controller.enabled = true;
		Character.Instance.mode = Character.Mode.Running;
		PlatformController.Instance.NormalUpdateTime();
	}

	void Update ()
	{
		if (Character.Instance.mode != Character.Mode.StartingBoost)
			return;
		switch (boostState)
		{
			case BoostState.UP:
				MoveUp();
				MoveUpTrigger();
				break;
			case BoostState.DOWN:
				MoveDown();
				MoveDownTrigger();
				break;
		}
	}

	private void MoveUp ()
	{
		Vector3 toPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.8f, CameraRunning.Instance.distance));
		GoToPosition(toPosition);
	}

	private void MoveUpTrigger ()
	{
		Platform currentPlatform = PlatformController.Instance.currentPlatform;
		float distance = currentPlatform.WorldBegin().x - initPosition;
		if (distance >= Distance)
		{
			CalcLandingPosition();
			boostState = BoostState.DOWN;
		}
	}

	private void CalcLandingPosition ()
	{
		Platform landingPlatform = PlatformController.Instance.currentPlatform;
		landingCollider = landingPlatform.GetComponentInChildren<MeshCollider>();
		landingPosition = landingPlatform.WorldBegin();
		// The landing point sits above the platform's start by 5% of its width.
		landingPosition.y += landingPlatform.Width() * 0.05f;
	}

	private void MoveDown ()
	{
		bool touched = false;

		RaycastHit hit;

		// Once the character has passed the landing point, it is recomputed from the platform that
		// is now current.
		if (Character.Instance.myTransform.position.x > landingPosition.x)
			CalcLandingPosition();
		// The landing point is used when the line to it is clear or first hits the landing
		// platform's collider; otherwise the character keeps heading for the high screen point.
		if (Physics.Linecast(Character.Instance.myTransform.position, landingPosition, out hit))
		{
			if (hit.collider == landingCollider)
			{
				touched = true;
			}
		} else
		{
			touched = true;
		}

		if (touched)
			GoToPosition(landingPosition);
		else
		{
			Debug.Log(landingCollider);
			Vector3 toPosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height * 0.8f, CameraRunning.Instance.distance));
			GoToPosition(toPosition);
		}
	}

	private void OnDrawGizmos ()
	{
		if (landingPosition != Vector3.zero)
			Gizmos.DrawLine(Character.Instance.myTransform.position, landingPosition);
	}

	private void MoveDownTrigger ()
	{
		if (Vector3.Distance(Character.Instance.myTransform.position, landingPosition) < 2)
			Desactive();
	}

	private void GoToPosition (Vector3 toPosition)
	{
		// z is forced to 0, and each step moves Speed times deltaTime along the normalized
		// direction.
		toPosition.z = 0;
		Vector3 me = Character.Instance.myTransform.position;
		Vector3 moveDirection = toPosition - me;
		moveDirection.Normalize();
		Character.Instance.myTransform.position += moveDirection * Time.deltaTime * Speed;
	}
}
