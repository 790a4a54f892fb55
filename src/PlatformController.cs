/*
 * Keeps a chain of pooled platform pieces reaching aheadDistance past the character, each placed
 * after the previous piece's end with a random gap and height step that scale with the difficulty.
 * On its first frame Update seeds the chain, and after that it runs MyUpdate every updateTime
 * seconds while the game is not paused. MyUpdate adds pieces through PlaceNext and Place, drops
 * pieces the character has passed, and publishes the first two as currentPlatform and
 * nextPlatform. Heights and gaps are limited using Running's jumpSpeed, gravity and Speed, shrunk
 * by jumpMargin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lays pooled platform pieces end to begin ahead of the character, the first one with its begin on
/// this object's position. Gaps and steps grow with the difficulty and stay within one jump.
/// </summary>
public class PlatformController : MonoBehaviour
{
	/// <summary>
	/// Shared rotation that Start hands to every pool when the pool is created.
	/// </summary>
	public static Quaternion rotation = Quaternion.identity;

	public Platform[] prefabs;
	public Range limit = new Range(-8, 8);
	public GameObject prePlatform;
	public int poolSize = 6;
	public float aheadDistance = 60;
	public Range gap = new Range(3, 8);
	public Range step = new Range(-3, 2);
	public float jumpMargin = 0.7f;
	public float normalUpdateTime = 0.2f;
	public float fastUpdateTime = 0.05f;

	public Platform currentPlatform { get; set; }
	public Platform nextPlatform { get; set; }

	/// <summary>
	/// One pool per prefab, keyed by the prefab asset itself. Place looks up the prefab it is
	/// given, so every prefab returned by OnlyAvailable must also be in prefabs, or the dictionary
	/// indexer throws.
	/// </summary>
	private Dictionary<Platform, Manager<Platform>> managers;
	/// <summary>
	/// Pieces in placement order. This is null until the first Update, which is how Update detects
	/// the seeding frame.
	/// </summary>
	private List<Platform> placed;
	private float updateTime;
	private float timePassed;
	private Transform myTransform;

	private static PlatformController _instance;
	public static PlatformController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (PlatformController) FindObjectOfType(typeof(PlatformController));
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
		myTransform = transform;
		updateTime = normalUpdateTime;
	}

	void Start ()
	{
		managers = new Dictionary<Platform, Manager<Platform>>();
		foreach (Platform prefab in prefabs)
			managers[prefab] = new Manager<Platform>(prefab, poolSize, myTransform, rotation);
	}

	void Update ()
	{
		// Pieces spawn pickups and enemies, whose controllers are ready only after every Start.
		if (placed == null)
		{
			placed = new List<Platform>();
			Place(prefabs[0], myTransform.position);
			MyUpdate();
			return;
		}
		if (GameManager.isPaused())
			return;
		timePassed += Time.deltaTime;
		if (timePassed < updateTime)
			return;
		// The timer is reset to zero rather than reduced, so leftover time is dropped. For
		// example, with updateTime 0.2 and frames of 0.15 s, MyUpdate runs at 0.3 s, which is
		// every second frame.
		timePassed = 0;
		MyUpdate();
	}

	void MyUpdate ()
	{
		float x = Character.Instance.myTransform.position.x;
		// Extends the chain until the last end lies past x + aheadDistance and there are at least
		// two pieces, so nextPlatform always exists. For example, with x = 100 and aheadDistance
		// 60, pieces are added until the last end reaches 160.
		while (placed[placed.Count - 1].WorldEnd().x < x + aheadDistance || placed.Count < 2)
			PlaceNext();
		// Drops the first piece once the character passes the begin of the second piece, and never
		// drops below two pieces. For example, with x = 50 and placed[1] beginning at 45, index 0
		// is removed and the piece at 45 becomes current.
		while (placed.Count > 2 && x > placed[1].WorldBegin().x)
			placed.RemoveAt(0);
		currentPlatform = placed[0];
		nextPlatform = placed[1];
	}

	private void PlaceNext ()
	{
		Platform last = placed[placed.Count - 1];
		Vector3 end = last.WorldEnd();

		float howDifficult;
		GameManager.GetDifficulty(out howDifficult);
		howDifficult = Mathf.Clamp01(howDifficult);

		Running running = Running.Instance;
		// Apex height of a jump, v²/(2g), scaled by jumpMargin. With Running's defaults (16, 45)
		// and 0.7, this gives 256/90 × 0.7 ≈ 1.99.
		float maxRise = running.jumpSpeed * running.jumpSpeed / (2 * running.gravity) * jumpMargin;
		// At difficulty 0 the step is zero, so the height stays the same. The result is clamped to
		// limit and then capped by maxRise.
		float y = Mathf.Clamp(end.y + Random.Range(step.min, step.max) * howDifficult, limit.min, limit.max);
		y = Mathf.Min(y, end.y + maxRise);

		float min, max;
		ArrayList available = last.OnlyAvailable(end.x, y, out min, out max);
		// If no piece fits the chosen height, the search is retried at the lower of the previous
		// height and the middle of limit (0 with the default limit).
		if (available.Count == 0)
		{
			y = Mathf.Min(end.y, (limit.min + limit.max) / 2);
			available = last.OnlyAvailable(end.x, y, out min, out max);
		}
		Platform prefab = (Platform) available[Random.Range(0, available.Count)];

		// Flight time of one jump from the edge to the new height, at the current run speed.
		float dy = y - end.y;
		float v = running.jumpSpeed;
		// Later root of dy = v·t − g·t²/2, that is t = (v + √(v² − 2g·dy))/g. Max(0, …) covers a
		// dy above the apex. With dy = 0 the result is 2v/g = 32/45 ≈ 0.71 s, so reach = 12 × 0.71
		// × 0.7 ≈ 5.97.
		float airTime = (v + Mathf.Sqrt(Mathf.Max(0, v * v - 2 * running.gravity * dy))) / running.gravity;
		float reach = running.Speed.x * airTime * jumpMargin;
		// The upper bound of the gap moves from gap.min to gap.max with the difficulty, so at
		// difficulty 0 the gap is exactly gap.min (3). It is then capped by reach.
		float dx = Mathf.Min(Random.Range(gap.min, Mathf.Lerp(gap.min, gap.max, howDifficult)), reach);

		Place(prefab, new Vector3(end.x + dx, y, 0));
	}

	private void Place (Platform prefab, Vector3 begin)
	{
		// prefab.Center turns the begin point into the position handed to the pool.
		placed.Add(managers[prefab].Next(prefab.Center(begin)));
	}

	public void FastUpdateTime ()
	{
		// Takes effect at the next timer comparison in Update.
		updateTime = fastUpdateTime;
	}

	public void NormalUpdateTime ()
	{
		updateTime = normalUpdateTime;
	}

	public void ChangeStatePrePlatform (bool on)
	{
		prePlatform.SetActiveRecursively(on);
	}
}
