/*
 * Forwards analytics calls to a platform binding: FlurryAndroid on Android, FlurryBinding on iOS,
 * and nothing on any other platform. Awake opens the session with the inspector key for the
 * platform. The static logEvent and endTimedEvent methods route through the scene instance and log
 * a notice instead when none exists. Only Android gets an explicit session end on quit.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlurryAgent : MonoBehaviour
{

	public string androidKey;
	public string iosKey;
	private static FlurryAgent _instance;

	private static FlurryAgent Instance {

		get {if (_instance == null) {_instance = (FlurryAgent)FlurryAgent.FindObjectOfType(typeof(FlurryAgent));}

			return _instance;
		}
	}

	void Awake ()
	{
		_instance = this;

		// The keys are read only here, so they must be set in the inspector before Awake; changing
		// them later has no effect on the open session.
		if (Application.platform == RuntimePlatform.Android) {
			FlurryAndroid.onStartSession(androidKey);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryBinding.startSession(iosKey);
		}
	}

	void OnApplicationQuit ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			FlurryAndroid.onEndSession();
		}

		// Clearing the reference makes any later static call search the scene again rather than
		// use this object.
		_instance = null;
	}

	public static void logEvent (string name, bool isTimed = false)
	{
		if (Instance == null) {
			Debug.Log("Analytics not created");
			return;
		}

		Instance._logEvent(name, isTimed);
	}

	public static void logEvent (string name, Dictionary<string, string> parameters, bool isTimed = false)
	{
		if (Instance == null) {
			Debug.Log("Analytics not created");
			return;
		}

		Instance._logEvent(name, parameters, isTimed);
	}

	public static void endTimedEvent (string name)
	{
		if (Instance == null) {
			Debug.Log("Analytics not created");
			return;
		}

		Instance._endTimedEvent(name);
	}

	/// <summary>
	/// The platform is checked on every call, so in the editor or on desktop each event is ignored
	/// without any message.
	/// </summary>
	void _logEvent (string name, bool isTimed)
	{
		if (Application.platform == RuntimePlatform.Android) {
			FlurryAndroid.logEvent(name, isTimed);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryBinding.logEvent(name, isTimed);
		}
	}

	void _logEvent (string name, Dictionary<string, string> parameters, bool isTimed)
	{
		if (Application.platform == RuntimePlatform.Android) {
			FlurryAndroid.logEvent(name, parameters, isTimed);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryBinding.logEventWithParameters(name, parameters, isTimed);
		}
	}

	void _endTimedEvent (string name)
	{
		if (Application.platform == RuntimePlatform.Android) {
			FlurryAndroid.endTimedEvent(name);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			FlurryBinding.endTimedEvent(name);
		}
	}
}
