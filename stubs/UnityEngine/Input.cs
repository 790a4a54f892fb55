// Stand-in for the Unity engine: Input (keys and touches queued by the host for one frame), Screen
using System.Collections.Generic;
namespace UnityEngine {
public enum KeyCode { Return=13, Escape=27, Space=32, A=97, KeypadEnter=271, F1=282, F2=283, F3=284, F4=285 }
public enum TouchPhase { Began }
public enum DeviceOrientation { LandscapeLeft = 3, LandscapeRight = 4 }
public enum ScreenOrientation { LandscapeLeft = 3 }
public struct Touch {
	public Vector2 position; public TouchPhase phase;
}
public static class Input {
	internal static HashSet<KeyCode> queued = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
	internal static List<Touch> queuedTouches = new List<Touch>();
	static Touch[] now = new Touch[0];
	internal static void NextFrame() {
		keys = queued; queued = new HashSet<KeyCode>();
		now = queuedTouches.ToArray(); queuedTouches.Clear();
	}
	internal static void Reset() { queued.Clear(); keys.Clear(); queuedTouches.Clear(); now = new Touch[0]; }
	public static bool GetKeyDown(KeyCode k) => keys.Contains(k);
	/// <summary>
	/// Same as GetKeyDown here: true only in the frame after the host queues the key, where Unity
	/// keeps it true while the key is held.
	/// </summary>
	public static bool GetKey(KeyCode k) => keys.Contains(k);
	public static Touch[] touches => (Touch[])now.Clone();
	public static Touch GetTouch(int i) => now[i];
	public static DeviceOrientation deviceOrientation => DeviceOrientation.LandscapeLeft;
}
public static class Screen {
	public static int width = 800, height = 480;
	public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	public static Resolution currentResolution => new Resolution { width = width };
}
}
