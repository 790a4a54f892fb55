/*
 * Runs the switch between Running and Flying. TransformToMode puts the character into Transforming
 * mode, stores its offset from the transforming camera and starts the camera's effect. While that
 * mode lasts and fixOnScreen is set, LateUpdate reapplies the offset, so the character follows the
 * camera. End sets the target mode, then either resets Flying and raises OnEnterFlyingMode, or
 * places the character at a platform's respawn point, resets Running and raises OnExitFlyingMode.
 */
using UnityEngine;

/// <summary>
/// Switch between running and flying. While fixOnScreen the character moves with the transforming
/// camera; CameraTransforming calls ChangeMesh and End as its effect goes on.
/// </summary>
public class Transforming : MonoBehaviour
{
	public delegate void ModeHandler();
	public static event ModeHandler OnEnterFlyingMode;
	public static event ModeHandler OnExitFlyingMode;

	public Character.Mode transformToMode { get; set; }
	public bool fixOnScreen { get; set; }

	private Vector3 offset;

	private static Transforming _instance;
	public static Transforming Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Transforming)) as Transforming;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
		// Static events would otherwise keep the listeners of a previous scene.
		OnEnterFlyingMode = null;
		OnExitFlyingMode = null;
	}

	void LateUpdate ()
	{
		if (Character.Instance.mode != Character.Mode.Transforming || !fixOnScreen)
			return;
		// LateUpdate runs after every Update of the frame, so this position overrides any move
		// made in those Updates.
		Character.Instance.myTransform.position = CameraTransforming.Instance.myTransform.position + offset;
	}

	public void TransformToMode (Character.Mode mode)
	{
		transformToMode = mode;
		Character.Instance.mode = Character.Mode.Transforming;
		fixOnScreen = true;
		// The offset is captured before Begin, so it reflects the camera as it was before the
		// effect starts.
		offset = Character.Instance.myTransform.position - CameraTransforming.Instance.myTransform.position;
		CameraTransforming.Instance.Begin();
	}

	public void ChangeMesh ()
	{
		Character.Meshs meshs = Character.Instance.meshs;
		// The mesh is chosen only from transformToMode; any other target mode hides both meshes.
		meshs.running.SetActiveRecursively(transformToMode == Character.Mode.Running);
		meshs.flying.SetActiveRecursively(transformToMode == Character.Mode.Flying);
	}

	public void End ()
	{
		Character character = Character.Instance;
		character.mode = transformToMode;
		if (transformToMode == Character.Mode.Flying)
		{
			Flying.Instance.Reset();
			if (OnEnterFlyingMode != null)
				OnEnterFlyingMode();
			return;
		}
		PlatformController controller = PlatformController.Instance;
		// If the character has moved past currentPlatform's position, it respawns on nextPlatform.
		// For example, at x = 30 with the current piece at 20, nextPlatform is used.
		bool isOnNextPlatform = character.myTransform.position.x > controller.currentPlatform.myTransform.position.x;
		Platform platform = isOnNextPlatform ? controller.nextPlatform : controller.currentPlatform;
		character.myTransform.position = platform.GetRespawnPosition();
		Running.Instance.Reset();
		if (OnExitFlyingMode != null)
			OnExitFlyingMode();
	}
}
