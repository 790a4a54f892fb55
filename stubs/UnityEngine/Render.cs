// Stand-in for the Unity engine: meshes, materials, renderers, camera projection, text and particles (state only)
using System.Collections.Generic;
namespace UnityEngine {
public class Mesh : Object {
	Vector3[] v = new Vector3[0];
	public Bounds bounds;
	public Vector3[] vertices { get => (Vector3[])v.Clone(); set { v = (Vector3[])value.Clone(); RecalculateBounds(); } }
	public void RecalculateBounds() { bounds = default; if (v.Length > 0) { bounds = new Bounds(v[0], Vector3.zero); foreach (Vector3 p in v) bounds.Encapsulate(p); } }
}
public class MeshFilter : Component {
	public Mesh sharedMesh;
}
/// <summary>
/// Every name gives a new shader here, where Unity returns null for a shader it cannot find.
/// </summary>
public class Shader : Object { public static Shader Find(string n) => new Shader { name = n }; }
public class Material : Object {
	Dictionary<string, Color> cols = new Dictionary<string, Color>();
	Dictionary<string, Vector2> offs = new Dictionary<string, Vector2>();
	public Shader shader;
	public Material(Shader s) { shader = s; }
	public Material(Material m) {
		name = m.name; shader = m.shader;
		cols = new Dictionary<string, Color>(m.cols); offs = new Dictionary<string, Vector2>(m.offs);
	}
	public Material() { }
	public Color color { set => SetColor("_Color", value); }
	public Color GetColor(string n) => cols.TryGetValue(n, out Color c) ? c : Color.white;
	public void SetColor(string n, Color c) => cols[n] = c;
	public void SetTextureOffset(string n, Vector2 v) => offs[n] = v;
}
public class Renderer : Component {
	public bool enabled = true;
	Material mat;
	int instFor;
	public Material sharedMaterial => mat ??= new Material { name = "Default-Diffuse" };
	public Material material {
		get { if (instFor != id) { instFor = id; mat = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; } return mat; }
		set { mat = value; instFor = id; }
	}
	public Bounds bounds { get { Mesh m = GetComponent<MeshFilter>()?.sharedMesh; return m == null ? new Bounds(transform.position, Vector3.zero) : MeshBounds(m); } }
	internal Bounds MeshBounds(Mesh m) {
		Bounds b = new Bounds(transform.TransformPoint(m.bounds.center), Vector3.zero);
		for (int i = 0; i < 8; i++) b.Encapsulate(transform.TransformPoint(m.bounds.center + Vector3.Scale(m.bounds.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
		return b;
	}
}
public class MeshRenderer : Renderer { }
public class SkinnedMeshRenderer : Renderer { }
public class TrailRenderer : Renderer { public float time = 5; }
public class ParticleAnimator : Component { public float sizeGrow; public Color[] colorAnimation = new Color[5]; }
public class TextMesh : Component { }
public static class RenderSettings { public static bool fog; }
public class Camera : Behaviour {
	/// <summary>
	/// The field of view stays fixed at Unity's default of 60 degrees, with no property to change
	/// it.
	/// </summary>
	const float FieldOfView = 60;
	public float orthographicSize = 5;
	public static Camera main {
		get {
			Camera first = null;
			// With no enabled camera tagged MainCamera this falls back to the first enabled
			// camera, where Unity returns null.
			foreach (GameObject g in World.objects) if (g.Live) foreach (Component c in g.comps) if (c is Camera k && k.en) { if (g.tag == "MainCamera") return k; if (first == null) first = k; }
			return first;
		}
	}
	public float aspect => (float)Screen.width / Screen.height;
	Vector2 Half(float z) { float h = Mathf.Tan(FieldOfView * 0.5f * Mathf.Deg2Rad) * z; return new Vector2(h * aspect, h); }
	public Vector3 WorldToViewportPoint(Vector3 p) {
		Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
		Vector2 h = Half(v.z);
		return new Vector3(h.x == 0 ? 0.5f : v.x / h.x * 0.5f + 0.5f, h.y == 0 ? 0.5f : v.y / h.y * 0.5f + 0.5f, v.z);
	}
	public Vector3 ViewportToWorldPoint(Vector3 p) {
		Vector2 h = Half(p.z);
		return transform.position + transform.rotation * new Vector3((p.x - 0.5f) * 2 * h.x, (p.y - 0.5f) * 2 * h.y, p.z);
	}
	public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
}
}
