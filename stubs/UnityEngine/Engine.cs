// Stand-in for the Unity engine: the host-facing side (scene builders, frames, input, OnGUI clicks, resources, prefabs, quit)
using System;
using System.Collections.Generic;
namespace UnityEngine {
public static class Engine {
	public static void RegisterScene(string name, Action build) {
		int i = Application.scenes.FindIndex(s => s.name == name);
		if (i >= 0) Application.scenes[i] = (name, build); else Application.scenes.Add((name, build));
	}
	public static void Reset() {
		World.Reset(); Input.Reset(); Physics.Reset(); Application.Reset();
		Resources.registered.Clear(); GUI.labels.Clear();
		Time.time = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0; Time.timeScale = 1;
		Random.seed = 0;
	}
	public static void LoadScene(string name) {
		int idx = Application.scenes.FindIndex(s => s.name == name);
		if (idx < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
		foreach (GameObject g in World.objects.ToArray()) if (g.tr.par == null && !g.keep && !g.prefab) World.DestroyNow(g);
		Application.loadedLevelName = name;
		World.building = true;
		try { Application.scenes[idx].build(); } catch (Exception x) { World.Report(x); }
		finally { World.RunPending(); }
		World.Broadcast("OnLevelWasLoaded", idx);
	}
	public static void RunFrames(int n) { for (int i = 0; i < n; i++) World.Frame(); }
	public static void PressKey(KeyCode key) => Input.queued.Add(key);
	public static void Touch(Vector2 screenPos) => Input.queuedTouches.Add(new UnityEngine.Touch { position = screenPos, phase = TouchPhase.Began });
	public static bool ClickButton(string label) {
		GUI.click = label; GUI.clicked = false;
		try { World.GuiPass(); } finally { GUI.click = null; }
		return GUI.clicked;
	}
	public static List<string> GuiLabels() => new List<string>(GUI.labels);
	public static void RegisterResource(string path, Object obj) => Resources.registered[path] = obj;
	public static void MarkPrefab(GameObject go) {
		go.prefab = true;
		World.ActiveChanged(go);
		foreach (Transform k in go.transform.kids) MarkPrefab(k.gameObject);
	}
	public static void Quit() => World.Broadcast("OnApplicationQuit");
	public static void Pause(bool paused) => World.Broadcast("OnApplicationPause", paused);
}
}
