// Stand-in for the Unity engine: vectors, quaternions, colours, rects, bounds, rays, Mathf, Random
using System;
namespace UnityEngine {
public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
}
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	/// <summary>
	/// Any index other than 0 or 1 gives z here, whereas Unity throws IndexOutOfRangeException for
	/// an index outside 0 to 2.
	/// </summary>
	public float this[int i] => i == 0 ? x : i == 1 ? y : z;
	public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
	public float sqrMagnitude => x * x + y * y + z * z;
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public void Normalize() { this = normalized; }
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z));
	public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z));
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	/// <summary>
	/// Equality holds while the squared distance is under 1e-9, a looser bound than Unity's 1e-10.
	/// </summary>
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-9f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
	public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
}
public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		axis = axis.normalized; float h = angle * Mathf.Deg2Rad * 0.5f, s = Mathf.Sin(h);
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, Mathf.Cos(h));
	}
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
}
public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1); public static Color black => new Color(0, 0, 0);
	public static Color green => new Color(0, 1, 0);
	public static Color yellow => new Color(1, 0.92f, 0.016f);
	public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
}
public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
}
public struct Bounds {
	public Vector3 center, extents;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
	public Vector3 size => extents * 2;
	public Vector3 min => center - extents;
	public Vector3 max => center + extents;
	public void SetMinMax(Vector3 mn, Vector3 mx) { extents = (mx - mn) * 0.5f; center = mn + extents; }
	public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
	public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
	public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
	public bool IntersectRay(Ray r, out float dist) {
		dist = 0; float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; Vector3 mn = min, mx = max;
		for (int i = 0; i < 3; i++) {
			float o = r.origin[i], d = r.direction[i];
			if (Mathf.Abs(d) < 1e-9f) { if (o < mn[i] || o > mx[i]) return false; continue; }
			float t1 = (mn[i] - o) / d, t2 = (mx[i] - o) / d;
			tmin = Mathf.Max(tmin, Mathf.Min(t1, t2)); tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
		}
		if (tmax < Mathf.Max(tmin, 0)) return false;
		dist = Mathf.Max(tmin, 0); return true;
	}
}
public struct Ray {
	Vector3 d;
	public Vector3 origin;
	public Vector3 direction => d;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; d = direction.normalized; }
}
public struct Matrix4x4 {
	internal Vector3 o, x, y, z;
	public Vector3 MultiplyPoint3x4(Vector3 p) => o + x * p.x + y * p.y + z * p.z;
}
public struct Resolution { public int width; }
public static class Mathf {
	public const float PI = (float)Math.PI, Deg2Rad = PI / 180;
	public static float Abs(float f) => Math.Abs(f);
	public static float Min(float a, float b) => a < b ? a : b;
	public static float Max(float a, float b) => a > b ? a : b; public static int Max(int a, int b) => a > b ? a : b;
	public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	/// <summary>
	/// No clamp to the range 0 to l follows, unlike Unity, so float rounding can leave the result
	/// equal to l.
	/// </summary>
	public static float Repeat(float t, float l) => t - Floor(t / l) * l;
	public static float PingPong(float t, float l) { t = Repeat(t, l * 2); return l - Abs(t - l); }
	public static float Sqrt(float f) => (float)Math.Sqrt(f);
	public static float Sin(float f) => (float)Math.Sin(f); public static float Cos(float f) => (float)Math.Cos(f);
	public static float Tan(float f) => (float)Math.Tan(f);
	public static float Floor(float f) => (float)Math.Floor(f);
}
public static class Random {
	/// <summary>
	/// The generator is seeded with 0 at load, so each run draws the same sequence until seed is
	/// set, whereas Unity seeds differently each run.
	/// </summary>
	static System.Random r = new System.Random(0);
	public static int seed { set => r = new System.Random(value); }
	public static float value => (float)r.NextDouble();
	/// <summary>
	/// NextDouble stays below 1, so b itself is never returned, whereas Unity's float Range can
	/// return its maximum.
	/// </summary>
	public static float Range(float a, float b) => a + (b - a) * (float)r.NextDouble();
	public static int Range(int a, int b) => b <= a ? a : r.Next(a, b);
}
}
