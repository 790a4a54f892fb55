// Stand-in for the Unity engine: colliders as world boxes, CharacterController landing, triggers, line casts, Rigidbody state
using System.Collections.Generic;
namespace UnityEngine {
public enum RigidbodyConstraints { FreezeAll = 126 }
public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;
	public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.par) { Rigidbody r = t.go.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
	internal Bounds Box(Vector3 c, Vector3 size) {
		Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
		for (int i = 0; i < 8; i++) b.Encapsulate(transform.TransformPoint(c + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
		return b;
	}
}
public class BoxCollider : Collider {
	public Vector3 center, size = Vector3.one;
	public override Bounds bounds => Box(center, size);
}
public class MeshCollider : Collider {
	public Mesh sharedMesh;
	public override Bounds bounds => sharedMesh == null ? base.bounds : Box(sharedMesh.bounds.center, sharedMesh.bounds.size);
}
public class CharacterController : Collider {
	public Vector3 center; public float radius = 0.5f, height = 2, stepOffset = 0.3f;
	bool grounded;
	public bool isGrounded => grounded;
	public override Bounds bounds => Box(center, new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2));
	/// <summary>
	/// Only downward moves are stopped, by landing on a collider top within stepOffset, so sideways
	/// and upward moves pass through colliders here, unlike Unity, which slides the controller
	/// along them.
	/// </summary>
	public void Move(Vector3 m) {
		Transform t = transform;
		Vector3 from = t.position;
		Bounds b = bounds;
		float bottom = b.min.y, nb = bottom + m.y, land = float.NegativeInfinity;
		if (m.y <= 0)
			foreach (Collider c in Physics.Colliders()) {
				if (c == this || c.isTrigger || c.go == go) continue;
				Bounds o = c.bounds;
				if (b.max.x + m.x <= o.min.x || b.min.x + m.x >= o.max.x || b.max.z + m.z <= o.min.z || b.min.z + m.z >= o.max.z) continue;
				float top = o.max.y;
				if (bottom >= top - Mathf.Max(stepOffset, 0.001f) && nb <= top + 0.001f && top > land) land = top;
			}
		grounded = land > float.NegativeInfinity;
		if (grounded) m.y += land - nb;
		t.position = from + m;
	}
}
/// <summary>
/// Nothing here applies gravity, mass or constraints, unlike Unity's simulated body.
/// </summary>
public class Rigidbody : Component {
	public bool isKinematic, useGravity = true;
	public float mass = 1;
	public RigidbodyConstraints constraints;
}
public struct RaycastHit {
	public float distance; public Collider collider;
}
public static class Physics {
	internal static List<Collider> Colliders() {
		var l = new List<Collider>();
		foreach (GameObject g in World.objects) if (g.Live) foreach (Component c in g.comps) if (c is Collider k && k.enabled) l.Add(k);
		return l;
	}
	internal static bool Hit(Collider c, Ray r, float dist, out RaycastHit hit) {
		hit = default;
		Bounds b = c.bounds;
		if (b.Contains(r.origin) || !b.IntersectRay(r, out float d) || d > dist) return false;
		hit = new RaycastHit { distance = d, collider = c };
		return true;
	}
	public static bool Linecast(Vector3 a, Vector3 b, out RaycastHit hit) {
		Ray r = new Ray(a, b - a);
		var l = new List<RaycastHit>();
		foreach (Collider c in Colliders()) if (Hit(c, r, (b - a).magnitude, out RaycastHit h)) l.Add(h);
		l.Sort((x, y) => x.distance.CompareTo(y.distance));
		hit = l.Count > 0 ? l[0] : default;
		return l.Count > 0;
	}
	static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
	static bool Body(Collider c) => c is CharacterController || c.attachedRigidbody != null;
	internal static void Triggers() {
		List<Collider> cs = Colliders();
		var bs = cs.ConvertAll(c => c.bounds);
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < cs.Count; i++) {
			if (!cs[i].isTrigger) continue;
			for (int j = 0; j < cs.Count; j++) {
				Collider a = cs[i], b = cs[j];
				if (i == j || a.go == b.go || (b.isTrigger && j < i) || !(Body(a) || Body(b)) || !bs[i].Intersects(bs[j])) continue;
				now.Add(a.id < b.id ? (a, b) : (b, a));
			}
		}
		// Pairs that stop overlapping get no OnTriggerExit here, unlike Unity.
		foreach (var p in now) Send(p, pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
		pairs = now;
	}
	static void Send((Collider a, Collider b) p, string m) {
		To(p.a, p.b, m); To(p.b, p.a, m);
	}
	static void To(Collider c, Collider other, string m) {
		if (c.destroyed || other.destroyed) return;
		GameObject g = c.go, r = c.attachedRigidbody?.go;
		foreach (Component k in g.comps.ToArray()) if (k is MonoBehaviour b && g.Live && !b.destroyed) World.Call(b, m, other);
		if (r != null && r != g) foreach (Component k in r.comps.ToArray()) if (k is MonoBehaviour b && r.Live && !b.destroyed) World.Call(b, m, other);
	}
	internal static void Reset() => pairs.Clear();
}
}
