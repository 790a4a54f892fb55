// Stand-in for the Unity engine: Application (level loading through the host's builders; an async load takes 60 frames), Debug, PlayerPrefs, SystemInfo, Gizmos
using System;
using System.Collections.Generic;
namespace UnityEngine {
public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WiiPlayer = 6, WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15 }
public static class Application {
	internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
	static string pend; static AsyncOperation pendOp; static int pendFrames;
	static string persist;
	public static RuntimePlatform platform = RuntimePlatform.Android;
	public static int targetFrameRate = -1;
	public static bool runInBackground;
	public static string loadedLevelName { get; internal set; } = "";
	public static int loadedLevel { get; internal set; } = -1;
	public static int levelCount => scenes.Count;
	public static bool isPlaying => true;
	public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor;
	public static bool isLoadingLevel => pend != null;
	public static string unityVersion => "3.5.7f6";
	public static string dataPath => AppContext.BaseDirectory;
	public static string streamingAssetsPath => System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
	public static string temporaryCachePath => System.IO.Path.GetTempPath();
	public static string persistentDataPath {
		get { persist ??= System.IO.Path.GetFullPath("persistent"); System.IO.Directory.CreateDirectory(persist); return persist; }
		set => persist = value;
	}
	public static void LoadLevel(string name) { pend = name; pendOp = null; }
	public static void LoadLevel(int i) => LoadLevel(i >= 0 && i < scenes.Count ? scenes[i].name : "#" + i);
	public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); pendFrames = 60; return pendOp = new AsyncOperation(); }
	public static AsyncOperation LoadLevelAsync(int i) { LoadLevel(i); pendFrames = 60; return pendOp = new AsyncOperation(); }
	internal static void RunPendingLoad() {
		if (pend == null || (pendOp != null && pendFrames-- > 0)) return;
		string n = pend; AsyncOperation op = pendOp; pend = null; pendOp = null;
		Engine.LoadScene(n);
		if (op != null) op.done = true;
	}
	internal static void Reset() { pend = null; pendOp = null; loadedLevelName = ""; loadedLevel = -1; }
	public static void Quit() => Engine.Quit();
	public static void OpenURL(string url) => Console.WriteLine("[open url] " + url);
	public static void CaptureScreenshot(string file, int size = 1) => Debug.Log("[screenshot] " + file);
}
public static class Debug {
	public static bool isDebugBuild = true;
	public static void Log(object m) => Console.WriteLine(m);
	public static void Log(object m, Object ctx) => Log(m);
	public static void LogWarning(object m) => Console.WriteLine("[warn] " + m);
	public static void LogWarning(object m, Object ctx) => LogWarning(m);
	public static void LogError(object m) => Console.WriteLine("[error] " + m);
	public static void LogError(object m, Object ctx) => LogError(m);
	public static void LogException(Exception e) => LogError(e);
	public static void DrawLine(Vector3 a, Vector3 b, Color c = default, float d = 0, bool depth = true) { }
	public static void Break() { }
}
public static class Gizmos {
	public static Color color;
	public static void DrawLine(Vector3 a, Vector3 b) { }
}
public static class PlayerPrefs {
	internal static Dictionary<string, object> d = new Dictionary<string, object>();
	public static void SetInt(string k, int v) => d[k] = v;
	public static void SetFloat(string k, float v) => d[k] = v;
	public static void SetString(string k, string v) => d[k] = v;
	public static int GetInt(string k, int def = 0) => d.TryGetValue(k, out object v) && v is int i ? i : def;
	public static float GetFloat(string k, float def = 0) => d.TryGetValue(k, out object v) && v is float f ? f : def;
	public static string GetString(string k, string def = "") => d.TryGetValue(k, out object v) && v is string s ? s : def;
	public static bool HasKey(string k) => d.ContainsKey(k);
	public static void DeleteKey(string k) => d.Remove(k);
	public static void DeleteAll() => d.Clear();
	public static void Save() { }
}
public static class SystemInfo {
	public static string deviceUniqueIdentifier => "cynorex-standin-device-0001";
	public static string deviceModel => "Stand-in Android";
	public static string deviceName => "stand-in";
	public static string operatingSystem => "Android OS (stand-in)";
}
}
