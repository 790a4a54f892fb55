// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (Invoke, coroutines, messages)
using System.Collections;
namespace UnityEngine {
public class Component : Object {
	internal GameObject go;
	public GameObject gameObject => go;
	public Transform transform => go.tr;
	public override string name { get => go.name; set => go.name = value; }
	/// <summary>
	/// An undefined tag just compares false here, where Unity reports an error.
	/// </summary>
	public bool CompareTag(string t) => go.tag == t;
	public bool active { get => go.active; set => go.active = value; }
	public T GetComponent<T>() => go.GetComponent<T>();
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
	public Renderer renderer => go.renderer;
	public Collider collider => GetComponent<Collider>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Animation animation => go.animation;
	public AudioSource audio => GetComponent<AudioSource>();
}
public class Behaviour : Component {
	internal bool en = true;
	/// <summary>
	/// Only a setter exists here; Unity's enabled can also be read.
	/// </summary>
	public bool enabled { set { if (en == value) return; en = value; if (this is MonoBehaviour b) World.EnabledChanged(b); } }
}
public class MonoBehaviour : Behaviour {
	internal bool wasAwoken, isLive, wasStarted, isPending;
	public static void print(object m) => Debug.Log(m);
	public void Invoke(string m, float t) => World.invokes.Add(new World.Inv { b = this, m = m, at = Time.time + t });
	public void InvokeRepeating(string m, float t, float rate) => World.invokes.Add(new World.Inv { b = this, m = m, at = Time.time + t, rate = rate });
	public Coroutine StartCoroutine(IEnumerator e) => World.StartCo(this, e);
	public Coroutine StartCoroutine(string m, object arg = null) {
		var f = World.Method(GetType(), m);
		if (f == null) { Debug.LogError("Coroutine '" + m + "' couldn't be started!"); return null; }
		object r = f.Invoke(this, f.GetParameters().Length == 1 ? new[] { arg } : null);
		return r is IEnumerator e ? World.StartCo(this, e) : null;
	}
}
}
