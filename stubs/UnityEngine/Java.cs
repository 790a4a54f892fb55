// Stand-in for the Unity engine: AndroidJavaClass/AndroidJavaObject calling, by reflection, the C# class named like the Java class
using System;
using System.Reflection;
namespace UnityEngine {
public class AndroidJavaObject {
	internal object obj;
	internal Type type;
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
	internal AndroidJavaObject(object o) { obj = o; type = o.GetType(); }
	private protected AndroidJavaObject(string className) { type = Lookup(className); }
	static Type Lookup(string n) {
		string cs = n.Replace('/', '.').Replace('$', '+');
		foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) { Type t = a.GetType(cs); if (t != null) return t; }
		// An unknown class, like an unknown method or field below, is only logged and its calls
		// give null or default, where Unity throws an AndroidJavaException.
		Debug.LogError("java.lang.ClassNotFoundException: " + n);
		return null;
	}
	static object[] Unwrap(object[] args) {
		args ??= new object[0];
		var r = new object[args.Length];
		for (int i = 0; i < r.Length; i++) r[i] = args[i] is AndroidJavaObject j ? j.obj : args[i];
		return r;
	}
	static object[] Fit(ParameterInfo[] ps, object[] a) {
		for (int i = 0; i < a.Length; i++)
			if (a[i] != null && !ps[i].ParameterType.IsInstanceOfType(a[i]) && a[i] is IConvertible) a[i] = Convert.ChangeType(a[i], ps[i].ParameterType);
		return a;
	}
	object Invoke(bool stat, string m, object[] args) {
		if (type == null) return null;
		object[] a = Unwrap(args);
		foreach (MethodInfo f in type.GetMethods(All))
			if (f.Name == m && f.IsStatic == stat && f.GetParameters().Length == a.Length) {
				// An exception raised by the called method is reported and the call gives null,
				// not rethrown as in Unity.
				try { return f.Invoke(stat ? null : obj, Fit(f.GetParameters(), a)); }
				catch (TargetInvocationException x) { World.Report(x.InnerException); return null; }
			}
		Debug.LogError("java.lang.NoSuchMethodError: " + type.FullName + "." + m);
		return null;
	}
	object Field(bool stat, string n) {
		if (type == null) return null;
		FieldInfo f = type.GetField(n, All);
		if (f != null) return f.GetValue(stat ? null : obj);
		PropertyInfo p = type.GetProperty(n, All);
		if (p != null) return p.GetValue(stat ? null : obj);
		Debug.LogError("java.lang.NoSuchFieldError: " + type.FullName + "." + n);
		return null;
	}
	static T Conv<T>(object r) {
		if (r == null) return default;
		if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(r as AndroidJavaObject ?? new AndroidJavaObject(r));
		return r is T t ? t : (T)Convert.ChangeType(r, typeof(T));
	}
	public void Call(string m, params object[] args) => Invoke(false, m, args);
	public T Call<T>(string m, params object[] args) => Conv<T>(Invoke(false, m, args));
	public void CallStatic(string m, params object[] args) => Invoke(true, m, args);
	public T CallStatic<T>(string m, params object[] args) => Conv<T>(Invoke(true, m, args));
	public T GetStatic<T>(string f) => Conv<T>(Field(true, f));
}
public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass(string className) : base(className) { }
}
}
