using UnityEngine;
using System;

public class MillennialManager : MonoBehaviour
{
	/// <summary>
	/// Set true only when the native show call succeeds, and cleared only when the ad is dismissed.
	/// </summary>
	public static bool showingInterstetial = false;

	public static event Action adModalWillAppear;
	public static event Action adModalDidAppear;
	public static event Action adModalWasDismissed;

	// Use this for initialization
	void Awake()
	{
		// Set this script as a persistent game object
		DontDestroyOnLoad(this.gameObject);
	}

	/*
   * These functions are called from native code when state changes occur
   */
	public void AdModalWillAppear()
	{
		// Each callback raises its event only when there are subscribers, since raising an event
		// that has none throws.
		Debug.Log ("AdModalWillAppear");
		if (adModalWillAppear != null) {
			adModalWillAppear();
		}
	}

	public void AdModalDidAppear()
	{
		Debug.Log ("AdModalDidAppear");
		if (adModalDidAppear != null) {
			adModalDidAppear();
		}
	}

	public void AdModalWasDismissed() {
		Debug.Log ("AdModalWasDismissed");
		// Cleared before subscribers run, so a handler that checks the flag sees the ad as already
		// gone.
		showingInterstetial = false;

		if (adModalWasDismissed != null) {
			adModalWasDismissed();
		}
	}
}
