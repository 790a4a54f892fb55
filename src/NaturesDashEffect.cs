using UnityEngine;

public class NaturesDashEffect : MonoBehaviour
{
	public SkinnedMeshRenderer runningMesh;
	private WeaponHit weaponHit;
	private GameObject characterHit;
	private float currentTime;

	/// <summary>
	/// Runs every time the effect is switched on by NaturesDash, entering comet mode and locking
	/// normal movement for DashTime seconds.
	/// </summary>
	void OnEnable ()
	{
		if (!weaponHit)
			weaponHit = GetComponent<WeaponHit>();

		// The hit handler is added on each enable and removed on disable, so it runs once per hit.
		Character.Instance.CometMode = true;
		weaponHit.OnHit += OnHit;
		Running.Instance.BlockMovement = true;
		currentTime = NaturesDash.Instance.DashTime;
	}

	void OnDisable ()
	{
		weaponHit.OnHit -= OnHit;
		Running.Instance.BlockMovement = false;
	}

	void Update ()
	{
		currentTime -= Time.deltaTime;
		Vector3 motion = new Vector3(NaturesDash.Instance.speed, 0, 0);
		// Moves the character along x at dash speed, independent of the blocked running movement.
		Character.Instance.controller.Move(motion * Time.deltaTime);
		if (currentTime <= 0)
		{
			gameObject.SetActiveRecursively(false);
			Character.Instance.CometMode = false;
		}
	}

	private void OnHit (Enemy enemy)
	{
		enemy.Die(false);
	}
}
