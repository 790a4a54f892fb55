/*
 * Sets Time.timeScale to timeScaleInit on enable, then raises it each frame, clamped to 0..1, and
 * deactivates at 1.
 */
using UnityEngine;

public class ReviveEffect : MonoBehaviour
{
	public float timeScaleInit;
	public float timeScaleIncrease;

	void OnEnable ()
	{
		Time.timeScale = timeScaleInit;
	}

	void Start ()
	{

	}

	void Update ()
	{
		Time.timeScale = Mathf.Clamp01(Time.timeScale + timeScaleIncrease * Time.deltaTime);
		if (Time.timeScale == 1)
			active = false;
	}
}
