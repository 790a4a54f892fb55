// Stand-in for the Unity engine: Application (level loading through the host's builders; an async load takes 60 frames), Debug, SystemInfo, Gizmos
using System;
using System.Collections.Generic;
namespace UnityEngine {
public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
public static class Application {
	internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
	static string pend; static AsyncOperation pendOp; static int pendFrames;
	static string persist;
	public static RuntimePlatform platform = RuntimePlatform.Android;
	public static int targetFrameRate = -1;
	public static string loadedLevelName { get; internal set; } = "";
	public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	public static string persistentDataPath {
		get { persist ??= System.IO.Path.GetFullPath("persistent"); System.IO.Directory.CreateDirectory(persist); return persist; }
		set => persist = value;
	}
	public static void LoadLevel(string name) { pend = name; pendOp = null; }
	/// <summary>
	/// An async load always finishes after 60 frames here, where Unity's lasts as long as the scene
	/// takes to load.
	/// </summary>
	public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); pendFrames = 60; return pendOp = new AsyncOperation(); }
	internal static void RunPendingLoad() {
		if (pend == null || (pendOp != null && pendFrames-- > 0)) return;
		string n = pend; AsyncOperation op = pendOp; pend = null; pendOp = null;
		Engine.LoadScene(n);
		if (op != null) op.done = true;
	}
	internal static void Reset() { pend = null; pendOp = null; loadedLevelName = ""; }
	/// <summary>
	/// Only sends OnApplicationQuit; the program keeps running, unlike a Unity player, which
	/// closes.
	/// </summary>
	public static void Quit() => Engine.Quit();
	public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
	public static void CaptureScreenshot(string file, int size = 1) => Debug.Log("[screenshot] " + file);
}
public static class Debug {
	public static void Log(object m) => Console.WriteLine(m);
	public static void LogWarning(object m) => Console.WriteLine("[warn] " + m);
	public static void LogError(object m) => Console.WriteLine("[error] " + m);
}
public static class Gizmos {
	public static void DrawLine(Vector3 a, Vector3 b) { }
}
public static class SystemInfo {
	public static string deviceUniqueIdentifier => "cynorex-standin-device-0001";
}
}
