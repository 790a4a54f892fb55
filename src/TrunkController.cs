/*
 * While the character flies, keeps trunks from per-prefab pools placed distance.min to
 * distance.max apart, up to aheadDistance past the character, standing at the platform lower
 * limit. Start builds the pools and hides all their items after one frame. Update clears the
 * placed trunks once the character runs again. PlaceNext picks a prefab that is allowed after the
 * last trunk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// While flying, places pooled trunks ahead of the character, standing on the platform lower limit;
/// back on the ground they are hidden.
/// </summary>
public class TrunkController : MonoBehaviour
{
	public Trunk[] prefabs;
	public int poolSize = 4;
	public Range distance = new Range(12, 20);
	public float aheadDistance = 50;

	private Dictionary<Trunk, Manager<Trunk>> managers;
	/// <summary>
	/// Holds at most poolSize entries; the oldest entry is only dropped from the list.
	/// </summary>
	private List<Trunk> placed = new List<Trunk>();
	private float nextX;

	private static TrunkController _instance;
	public static TrunkController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (TrunkController) FindObjectOfType(typeof(TrunkController));
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
	}

	// The pooled trunks are shown for a frame so their Start runs; only then do they spawn on Reset.
	IEnumerator Start ()
	{
		managers = new Dictionary<Trunk, Manager<Trunk>>();
		foreach (Trunk prefab in prefabs)
			managers[prefab] = new Manager<Trunk>(prefab, poolSize, transform);
		foreach (Manager<Trunk> manager in managers.Values)
			foreach (Trunk trunk in manager.GetItems())
				trunk.gameObject.SetActiveRecursively(true);
		yield return null;
		foreach (Manager<Trunk> manager in managers.Values)
			foreach (Trunk trunk in manager.GetItems())
				trunk.Hide();
	}

	void Update ()
	{
		if (GameManager.isPaused())
			return;
		Character.Mode mode = Character.Instance.mode;
		if (mode == Character.Mode.Running && placed.Count > 0)
		{
			foreach (Trunk trunk in placed)
				trunk.Hide();
			placed.Clear();
		}
		if (mode != Character.Mode.Flying)
			return;

		float x = Character.Instance.myTransform.position.x;
		if (placed.Count == 0)
			nextX = x + distance.max;
		if (nextX < x + aheadDistance)
			PlaceNext();
	}

	private void PlaceNext ()
	{
		Trunk prefab;
		if (placed.Count == 0)
		{
			prefab = prefabs[Random.Range(0, prefabs.Length)];
		}
		else
		{
			ArrayList available = placed[placed.Count - 1].OnlyAvailable();
			prefab = (Trunk) available[Random.Range(0, available.Count)];
		}
		// The height comes from PlatformController's limit.min, so trunks stand where the lowest
		// platforms can be.
		Vector3 position = prefab.Center(new Vector3(nextX, PlatformController.Instance.limit.min, 0));
		Trunk trunk = managers[prefab].Next(position);
		trunk.gameObject.SetActiveRecursively(true);
		placed.Add(trunk);
		if (placed.Count > poolSize)
			placed.RemoveAt(0);
		// The spacing is taken from the float Random.Range, which can return either end of the
		// range.
		nextX += Random.Range(distance.min, distance.max);
	}
}
