using UnityEngine;

/// <summary>
/// Counts the jumps taken within distanceConst of the current platform's end.
/// </summary>
public class EdgeJump : MonoBehaviour
{
	public float distanceConst;
	public int edgeJumps;

	private static EdgeJump _instance;
	public static EdgeJump Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(EdgeJump)) as EdgeJump;
			}
			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;
	}

	public void Jumped (float x)
	{
		float toEnd = PlatformController.Instance.currentPlatform.WorldEnd().x - x;
		if (toEnd >= 0 && toEnd <= distanceConst)
			edgeJumps++;
	}
}
