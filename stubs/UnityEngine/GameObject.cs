// Stand-in for the Unity engine: GameObject (Unity 3 activation, components, messages, Find)
using System;
using System.Collections.Generic;
namespace UnityEngine {
public sealed class GameObject : Object {
	internal List<Component> comps = new List<Component>();
	internal bool act = true, prefab, keep;
	internal Transform tr;
	/// <summary>
	/// Any string can be assigned as a tag here; Unity only accepts tags defined in the project.
	/// </summary>
	public string tag = "Untagged";
	public GameObject(string name) {
		this.name = name;
		World.objects.Add(this);
		tr = new Transform();
		World.Attach(this, tr);
	}
	internal bool Live => act && !prefab && !destroyed;
	public Transform transform => tr;
	public GameObject gameObject => this;
	public bool active { get => act; set { if (act == value) return; act = value; World.ActiveChanged(this); } }
	public void SetActiveRecursively(bool v) { active = v; foreach (Transform k in tr.kids.ToArray()) k.gameObject.SetActiveRecursively(v); }

	internal Component GetComponent(Type t) { foreach (Component c in comps) if (t.IsInstanceOfType(c)) return c; return null; }
	public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
	internal Component[] GetComponents(Type t) => comps.FindAll(t.IsInstanceOfType).ToArray();
	public T[] GetComponents<T>() { var l = new List<T>(); foreach (Component c in comps) if (c is T x) l.Add(x); return l.ToArray(); }
	internal Component GetComponentInChildren(Type t) {
		if (act) { Component c = GetComponent(t); if (c != null) return c; }
		foreach (Transform k in tr.kids) { Component c = k.gameObject.GetComponentInChildren(t); if (c != null) return c; }
		return null;
	}
	public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
	internal Component[] GetComponentsInChildren(Type t, bool includeInactive) { var l = new List<Component>(); Collect(t, includeInactive, l); return l.ToArray(); }
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) { var l = new List<T>(); foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) l.Add((T)(object)c); return l.ToArray(); }
	void Collect(Type t, bool inactive, List<Component> l) {
		if (act || inactive) l.AddRange(GetComponents(t));
		foreach (Transform k in tr.kids) k.gameObject.Collect(t, inactive, l);
	}
	internal Component AddComponent(Type t) {
		Component c = (Component)Activator.CreateInstance(t, true);
		World.Attach(this, c);
		if (c is MonoBehaviour b && Live) World.Wake(b);
		return c;
	}
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public void SendMessage(string m) {
		bool got = false;
		if (act && !destroyed) foreach (Component c in comps.ToArray()) if (c is MonoBehaviour b && !b.destroyed) got |= World.Call(b, m);
		if (!got) Debug.LogError("SendMessage " + m + " has no receiver!");
	}

	public static GameObject Find(string path) {
		if (path.Contains("/")) {
			string[] p = path.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in World.objects)
				if (g.tr.par == null && g.name == p[0] && !g.prefab) { Transform t = g.tr.Find(p[1]); if (t != null && t.gameObject.Live) return t.gameObject; }
			return null;
		}
		foreach (GameObject g in World.objects) if (g.Live && g.name == path) return g;
		return null;
	}

	public Renderer renderer => GetComponent<Renderer>();
	public Animation animation => GetComponent<Animation>();
}
}
