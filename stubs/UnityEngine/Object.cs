// Stand-in for the Unity engine: Object (fake null, Destroy, Instantiate with hierarchy cloning, Find), ScriptableObject, TextAsset, Resources, attributes
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine {
public class Object {
	static int nextId;
	internal int id = ++nextId;
	internal bool destroyed;
	string nm = "";
	public virtual string name { get => nm; set => nm = value; }
	public override string ToString() => name + " (" + GetType().FullName + ")";
	public override bool Equals(object o) => ReferenceEquals(this, o) || o == null && destroyed;
	public override int GetHashCode() => id;
	static bool Dead(Object o) => (object)o == null || o.destroyed;
	public static bool operator ==(Object a, Object b) { bool x = Dead(a), y = Dead(b); return x || y ? x && y : ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !Dead(o);

	public static void Destroy(Object o) { if (!Dead(o)) World.destroyQueue.Add(o); }
	public static void DestroyImmediate(Object o) => World.DestroyNow(o);
	public static void DontDestroyOnLoad(Object o) {
		GameObject g = o as GameObject ?? (o as Component)?.gameObject;
		if (g != null) g.transform.root.gameObject.keep = true;
	}

	public static Object FindObjectOfType(Type t) { foreach (Object o in World.Find(t)) return o; return null; }
	public static Object[] FindObjectsOfType(Type t) { var l = new List<Object>(World.Find(t)); Array a = Array.CreateInstance(t, l.Count); for (int i = 0; i < a.Length; i++) a.SetValue(l[i], i); return (Object[])a; }

	public static T Instantiate<T>(T o) where T : Object => (T)Clone(o, null, Quaternion.identity);
	public static T Instantiate<T>(T o, Vector3 pos, Quaternion rot) where T : Object => (T)Clone(o, pos, rot);

	static Object Clone(Object o, Vector3? pos, Quaternion rot) {
		if (Dead(o)) throw new ArgumentException("The thing you want to instantiate is null.");
		GameObject src = o as GameObject ?? ((Component)o).gameObject;
		var map = new Dictionary<Object, Object>();
		var made = new List<GameObject>();
		GameObject root = CloneGo(src, null, map, made);
		foreach (var kv in map)
			if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map);
		root.name = src.name + "(Clone)";
		if (pos.HasValue) { root.transform.lp = pos.Value; root.transform.lr = rot; }
		else { root.transform.lp = src.transform.position; root.transform.lr = src.transform.rotation; }
		foreach (GameObject g in made) if (g.Live) World.Activate(g);
		return map[o];
	}
	static GameObject CloneGo(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made) {
		GameObject g = new GameObject(s.name);
		made.Add(g);
		g.tag = s.tag; g.act = s.act;
		map[s] = g; map[s.transform] = g.transform;
		Transform st = s.transform, t = g.transform;
		t.par = parent; parent?.kids.Add(t);
		t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
		foreach (Component c in s.comps) {
			if (c is Transform) continue;
			Component n = (Component)Activator.CreateInstance(c.GetType(), true);
			if (c is Behaviour b) ((Behaviour)n).en = b.en;
			World.Attach(g, n);
			map[c] = n;
		}
		foreach (Transform k in st.kids) CloneGo(k.gameObject, t, map, made);
		return g;
	}
	static readonly Assembly Engine = typeof(Object).Assembly;
	static bool EngineBase(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
	internal static void CopyFields(object s, object d, Dictionary<Object, Object> map, int depth = 0) {
		for (Type t = s.GetType(); t != null && t != typeof(object) && !EngineBase(t); t = t.BaseType) {
			bool eng = t.Namespace == "UnityEngine";
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (eng || Serialized(f)) f.SetValue(d, Map(f.GetValue(s), map, depth));
		}
	}
	static bool Serialized(FieldInfo f) => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && SerialType(f.FieldType);
	static bool SerialType(Type t) {
		if (t.IsArray) return SerialType(t.GetElementType());
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerialType(t.GetGenericArguments()[0]);
		return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Assembly == Engine) || UserSerializable(t);
	}
	static bool UserSerializable(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.FullName.StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);
	static object Map(object v, Dictionary<Object, Object> map, int depth) {
		if (v == null || v is string) return v;
		if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
		Type t = v.GetType();
		if (depth > 8) return v;
		if (v is Array a) {
			Array r = Array.CreateInstance(t.GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(Map(a.GetValue(i), map, depth + 1), i);
			return r;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
			IList r = (IList)Activator.CreateInstance(t);
			foreach (object e in (IList)v) r.Add(Map(e, map, depth + 1));
			return r;
		}
		if (t.IsPrimitive || t.IsEnum || !UserSerializable(t)) return v;
		object d = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
		CopyFields(v, d, map, depth + 1);
		return d;
	}
}
public class ScriptableObject : Object {
	/// <summary>
	/// Only the constructor runs here, whereas Unity's CreateInstance also calls Awake and OnEnable
	/// on the new object.
	/// </summary>
	public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
}
public class TextAsset : Object {
	public string text { get; internal set; }
}
public static class Resources {
	internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();
	public static Object Load(string path) {
		if (registered.TryGetValue(path, out Object o)) return o;
		string f = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
		string dir = System.IO.Path.GetDirectoryName(f);
		if (!System.IO.File.Exists(f) && System.IO.Directory.Exists(dir))
			foreach (string c in System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(f) + ".*")) { f = c; break; }
		if (!System.IO.File.Exists(f)) return null;
		// Any matching file becomes a TextAsset decoded as UTF-8, whatever its extension, whereas
		// Unity returns the asset as the type it was imported as.
		var t = new TextAsset { text = System.Text.Encoding.UTF8.GetString(System.IO.File.ReadAllBytes(f)) };
		t.name = System.IO.Path.GetFileNameWithoutExtension(f);
		return registered[path] = t;
	}
}
[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
