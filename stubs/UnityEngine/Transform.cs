// Stand-in for the Unity engine: Transform (hierarchy, local/world pose, paths, child enumeration)
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine {
public class Transform : Component, IEnumerable {
	internal Transform par;
	internal List<Transform> kids = new List<Transform>();
	internal Vector3 lp, ls = Vector3.one;
	internal Quaternion lr = Quaternion.identity;
	/// <summary>
	/// The local position can only be set here, whereas Unity's property can also be read.
	/// </summary>
	public Vector3 localPosition { set => lp = value; }
	public Vector3 localScale { get => ls; set => ls = value; }
	public Vector3 position { get => par == null ? lp : par.TransformPoint(lp); set => lp = par == null ? value : par.InverseTransformPoint(value); }
	public Quaternion rotation { get => par == null ? lr : par.rotation * lr; set => lr = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
	public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
	public Matrix4x4 localToWorldMatrix { get { Vector3 o = TransformPoint(Vector3.zero); return new Matrix4x4 { o = o, x = TransformPoint(Vector3.right) - o, y = TransformPoint(Vector3.up) - o, z = TransformPoint(Vector3.forward) - o }; } }
	public Transform parent { get => par; set => SetParent(value); }
	void SetParent(Transform p) {
		Vector3 wp = position, sc = lossyScale; Quaternion wr = rotation;
		par?.kids.Remove(this);
		par = p;
		p?.kids.Add(this);
		position = wp; rotation = wr;
		ls = p == null ? sc : Div(sc, p.lossyScale);
	}
	public Transform root { get { Transform t = this; while (t.par != null) t = t.par; return t; } }
	public int childCount => kids.Count;
	public Transform GetChild(int i) => kids[i];
	public Transform Find(string path) {
		Transform t = this;
		foreach (string n in path.Split('/')) {
			Transform f = null;
			foreach (Transform k in t.kids) if (k.name == n) { f = k; break; }
			if (f == null) return null;
			t = f;
		}
		return t;
	}
	public Transform FindChild(string path) => Find(path);
	public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
	static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
	public Vector3 TransformPoint(Vector3 p) { Vector3 v = lp + lr * Vector3.Scale(ls, p); return par == null ? v : par.TransformPoint(v); }
	public Vector3 InverseTransformPoint(Vector3 p) { Vector3 v = par == null ? p : par.InverseTransformPoint(p); return Div(Quaternion.Inverse(lr) * (v - lp), ls); }
	public Vector3 TransformDirection(Vector3 d) => rotation * d;
	public void Translate(Vector3 v) => position += TransformDirection(v);
	public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	public void Rotate(Vector3 e) => lr = lr * Quaternion.Euler(e);
}
}
