// Stand-in for the Unity engine: the world (objects, activation, messages by reflection, destroy, invokes, coroutines, frame loop), Time
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine {
public static class Time {
	internal const float Frame = 1f / 30;
	public static float timeScale = 1;
	/// <summary>
	/// Every frame lasts exactly one thirtieth of a second here, scaled by timeScale, where Unity's
	/// deltaTime is the measured length of the last frame.
	/// </summary>
	public static float deltaTime => Frame * timeScale;
	public static float time { get; internal set; }
	/// <summary>
	/// Advances by a fixed thirtieth of a second per frame, not by wall-clock time as in Unity.
	/// </summary>
	public static float realtimeSinceStartup { get; internal set; }
	public static int frameCount { get; internal set; }
}
public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) { s = seconds; } }
public sealed class Coroutine : YieldInstruction {
	internal IEnumerator e; internal MonoBehaviour owner; internal bool done;
	internal object wait; internal int frame; internal float until;
}
public class AsyncOperation : YieldInstruction {
	internal bool done;
}
static class World {
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	internal static List<Object> destroyQueue = new List<Object>();
	internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
	internal static List<Coroutine> coroutines = new List<Coroutine>();
	internal static List<Inv> invokes = new List<Inv>();
	internal static bool building;
	internal class Inv { internal MonoBehaviour b; internal string m; internal float at, rate; internal bool dead; }

	internal static void Attach(GameObject g, Component c) {
		c.go = g; g.comps.Add(c);
		if (c is MonoBehaviour b) behaviours.Add(b);
	}
	internal static void Wake(MonoBehaviour b) {
		if (building) { if (!b.isPending) { b.isPending = true; pending.Add(b); } return; }
		if (!b.wasAwoken) { b.wasAwoken = true; Call(b, "Awake"); }
		if (b.en && !b.isLive && !b.destroyed && b.go.Live) { b.isLive = true; Call(b, "OnEnable"); }
	}
	static void Sleep(MonoBehaviour b) { if (b.isLive) { b.isLive = false; Call(b, "OnDisable"); } }
	internal static void Activate(GameObject g) { foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b && g.Live && !b.destroyed) Wake(b); }
	internal static void ActiveChanged(GameObject g) {
		if (g.Live) { Activate(g); return; }
		foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b) { Sleep(b); StopAll(b); }
	}
	internal static void EnabledChanged(MonoBehaviour b) { if (!b.go.Live || b.destroyed) return; if (b.en) Wake(b); else Sleep(b); }
	internal static void RunPending() {
		building = false;
		var l = pending.ToArray(); pending.Clear();
		foreach (MonoBehaviour b in l) { b.isPending = false; if (!b.destroyed && b.go.Live) Wake(b); }
	}
	static void StopAll(MonoBehaviour b) { foreach (Coroutine c in coroutines) if (c.owner == b) c.done = true; }
	internal static void DestroyNow(Object o) {
		if ((object)o == null || o.destroyed) return;
		if (o is GameObject g) {
			foreach (Transform k in g.tr.kids.ToArray()) DestroyNow(k.gameObject);
			foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b) Sleep(b);
			foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b && b.wasAwoken) Call(b, "OnDestroy");
			foreach (Component c in g.comps) Gone(c);
			g.destroyed = true;
			objects.Remove(g);
			g.tr.par?.kids.Remove(g.tr);
		} else if (o is Transform t) DestroyNow(t.go);
		else if (o is Component c) {
			if (c is MonoBehaviour b) { Sleep(b); if (b.wasAwoken) Call(b, "OnDestroy"); }
			Gone(c);
			c.go.comps.Remove(c);
		} else o.destroyed = true;
	}
	static void Gone(Component c) {
		c.destroyed = true;
		if (c is MonoBehaviour b) { behaviours.Remove(b); StopAll(b); foreach (Inv i in invokes) if (i.b == b) i.dead = true; }
	}
	internal static IEnumerable<Object> Find(Type t) {
		foreach (GameObject g in objects.ToArray()) {
			if (!g.Live) continue;
			foreach (Component c in g.comps) if (t.IsInstanceOfType(c)) yield return c;
		}
	}

	static Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
	internal static MethodInfo Method(Type t, string n) {
		if (cache.TryGetValue((t, n), out MethodInfo m)) return m;
		for (Type x = t; m == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
			foreach (MethodInfo f in x.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.Name == n && !f.IsGenericMethodDefinition && f.GetParameters().Length <= 1) { m = f; break; }
		return cache[(t, n)] = m;
	}
	internal static bool Call(MonoBehaviour b, string n, object arg = null) {
		MethodInfo m = Method(b.GetType(), n);
		if (m == null) return false;
		try {
			ParameterInfo[] ps = m.GetParameters();
			object[] a = null;
			if (ps.Length == 1) a = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			if (m.Invoke(b, a) is IEnumerator e) StartCo(b, e);
		} catch (TargetInvocationException x) { Report(x.InnerException); }
		catch (ArgumentException x) { Report(x); }
		return true;
	}
	internal static void Report(Exception x) => Debug.LogError(x.GetType().Name + ": " + x.Message + "\n" + x.StackTrace);
	internal static void Broadcast(string n, object arg = null) {
		foreach (MonoBehaviour b in behaviours.ToArray()) if (b.isLive && !b.destroyed) Call(b, n, arg);
	}

	internal static Coroutine StartCo(MonoBehaviour b, IEnumerator e) {
		var c = new Coroutine { e = e, owner = b };
		if (!b.go.Live) { Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!"); c.done = true; return c; }
		coroutines.Add(c);
		Step(c);
		return c;
	}
	static void Step(Coroutine c) {
		try { if (!c.e.MoveNext()) { c.done = true; return; } }
		catch (Exception x) { Report(x); c.done = true; return; }
		c.wait = c.e.Current; c.frame = Time.frameCount;
		if (c.wait is WaitForSeconds w) c.until = Time.time + w.s;
	}
	static bool Ready(Coroutine c) {
		switch (c.wait) {
			case WaitForSeconds _: return Time.time >= c.until;
			case Coroutine k: return k.done;
			case AsyncOperation a: return a.done;
			case WWW w: w.Wait(); return true;
			default: return Time.frameCount > c.frame;
		}
	}
	static void RunCoroutines() {
		foreach (Coroutine c in coroutines.ToArray()) {
			if (c.done) continue;
			if (c.owner.destroyed) { c.done = true; continue; }
			if (Ready(c)) Step(c);
		}
		coroutines.RemoveAll(c => c.done);
	}
	static void RunInvokes() {
		foreach (Inv i in invokes.ToArray()) {
			if (i.dead || i.b.destroyed || Time.time < i.at) continue;
			if (i.rate > 0) i.at += i.rate; else i.dead = true;
			if (!Call(i.b, i.m)) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
		}
		invokes.RemoveAll(i => i.dead || i.b.destroyed);
	}
	static void Each(string n) {
		foreach (MonoBehaviour b in behaviours.ToArray()) if (b.isLive && b.wasStarted && !b.destroyed) Call(b, n);
	}
	internal static void GuiPass() { GUI.labels.Clear(); Each("OnGUI"); }
	internal static void Frame() {
		Time.frameCount++;
		Time.time += Time.deltaTime;
		Time.realtimeSinceStartup += Time.Frame;
		Input.NextFrame();
		foreach (MonoBehaviour b in behaviours.ToArray())
			if (b.isLive && !b.wasStarted && !b.destroyed) { b.wasStarted = true; Call(b, "Start"); }
		// FixedUpdate is never sent here; Unity calls it at its fixed physics steps.
		Each("Update");
		RunInvokes();
		RunCoroutines();
		Each("LateUpdate");
		foreach (GameObject g in objects.ToArray()) if (g.Live) foreach (Component c in g.comps) if (c is Animation a) a.Tick();
		// Trigger callbacks run after LateUpdate here, whereas Unity runs its physics step, and
		// with it the OnTrigger messages, before Update.
		Physics.Triggers();
		// OnGUI runs once per frame here, where Unity calls it several times per frame, once per
		// GUI event.
		GuiPass();
		var due = destroyQueue.ToArray();
		destroyQueue.Clear();
		foreach (Object o in due) DestroyNow(o);
		Application.RunPendingLoad();
	}
	internal static void Reset() {
		foreach (GameObject g in objects.ToArray()) if (g.tr.par == null) DestroyNow(g);
		objects.Clear(); behaviours.Clear(); destroyQueue.Clear(); pending.Clear(); coroutines.Clear(); invokes.Clear();
		building = false;
	}
}
}
