// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (Invoke, coroutines, messages)
using System;
using System.Collections;
namespace UnityEngine {
public class Component : Object {
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.tr;
	public override string name { get => go.name; set => go.name = value; }
	public bool CompareTag(string t) => go.tag == t;
	public bool active { get => go.active; set => go.active = value; }
	public T GetComponent<T>() => go.GetComponent<T>();
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	public Renderer renderer => go.renderer;
	public Collider collider => go.collider;
	public Rigidbody rigidbody => go.rigidbody;
	public Animation animation => go.animation;
	public AudioSource audio => go.audio;
}
public class Behaviour : Component {
	internal bool en = true;
	public bool enabled { get => en; set { if (en == value) return; en = value; if (this is MonoBehaviour b) World.EnabledChanged(b); } }
}
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public class MonoBehaviour : Behaviour {
	internal bool wasAwoken, isLive, wasStarted, isPending;
	public static void print(object m) => Debug.Log(m);
	public void Invoke(string m, float t) => World.invokes.Add(new World.Inv { b = this, m = m, at = Time.time + t });
	public void InvokeRepeating(string m, float t, float rate) => World.invokes.Add(new World.Inv { b = this, m = m, at = Time.time + t, rate = rate });
	public void CancelInvoke() { foreach (var i in World.invokes) if (i.b == this) i.dead = true; }
	public void CancelInvoke(string m) { foreach (var i in World.invokes) if (i.b == this && i.m == m) i.dead = true; }
	public bool IsInvoking() => World.invokes.Exists(i => i.b == this && !i.dead);
	public bool IsInvoking(string m) => World.invokes.Exists(i => i.b == this && i.m == m && !i.dead);
	public Coroutine StartCoroutine(IEnumerator e) => World.StartCo(this, e, null);
	public Coroutine StartCoroutine_Auto(IEnumerator e) => World.StartCo(this, e, null);
	public Coroutine StartCoroutine(string m, object arg = null) {
		var f = World.Method(GetType(), m);
		if (f == null) { Debug.LogError("Coroutine '" + m + "' couldn't be wasStarted!"); return null; }
		object r = f.Invoke(this, f.GetParameters().Length == 1 ? new[] { arg } : null);
		return r is IEnumerator e ? World.StartCo(this, e, m) : null;
	}
	public void StopCoroutine(string m) { foreach (var c in World.coroutines) if (c.owner == this && c.name == m) c.done = true; }
	public void StopCoroutine(IEnumerator e) { foreach (var c in World.coroutines) if (c.owner == this && c.e == e) c.done = true; }
	public void StopAllCoroutines() { foreach (var c in World.coroutines) if (c.owner == this) c.done = true; }
}
}
