// Stand-in for the Unity engine: vectors, quaternions, colours, rects, bounds, rays, Mathf, Random
using System;
namespace UnityEngine {
public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 one => new Vector2(1, 1);
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 right => new Vector2(1, 0);
	public float this[int i] { get => i == 0 ? x : y; set { if (i == 0) x = value; else y = value; } }
	public float magnitude => Mathf.Sqrt(x * x + y * y);
	public float sqrMagnitude => x * x + y * y;
	public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public void Normalize() { this = normalized; }
	public void Set(float x, float y) { this.x = x; this.y = y; }
	public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
	public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
	public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
	public static Vector2 MoveTowards(Vector2 a, Vector2 b, float d) { Vector2 v = b - a; float m = v.magnitude; return m <= d || m == 0 ? b : a + v / m * d; }
	public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
	public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
	public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
	public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-9f;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
	public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2;
	public override string ToString() => string.Format("({0:F1}, {1:F1})", x, y);
}
public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 back => new Vector3(0, 0, -1);
	public float this[int i] { get => i == 0 ? x : i == 1 ? y : z; set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
	public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
	public float sqrMagnitude => x * x + y * y + z * z;
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
	public void Normalize() { this = normalized; }
	public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public void Scale(Vector3 s) { x *= s.x; y *= s.y; z *= s.z; }
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static float Magnitude(Vector3 a) => a.magnitude;
	public static Vector3 Normalize(Vector3 a) => a.normalized;
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
	public static Vector3 Slerp(Vector3 a, Vector3 b, float t) => Lerp(a, b, t);
	public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d) { Vector3 v = b - a; float m = v.magnitude; return m <= d || m == 0 ? b : a + v / m * d; }
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Min(a.z, b.z));
	public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y), Mathf.Max(a.z, b.z));
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-9f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;
	public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	public string ToString(string f) => "(" + x.ToString(f) + ", " + y.ToString(f) + ", " + z.ToString(f) + ")";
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
	public Vector3 eulerAngles {
		get {
			Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
			float ex = Mathf.Asin(Mathf.Clamp(-f.y, -1, 1)), ey, ez;
			if (Mathf.Abs(f.y) < 0.9999f) { ey = Mathf.Atan2(f.x, f.z); ez = Mathf.Atan2(r.y, u.y); }
			else { ey = Mathf.Atan2(-r.z, r.x); ez = 0; }
			return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360), Mathf.Repeat(ey * Mathf.Rad2Deg, 360), Mathf.Repeat(ez * Mathf.Rad2Deg, 360));
		}
		set { this = Euler(value); }
	}
	public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t); float d = Dot(a, b);
		if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
		if (d > 0.9995f) return Lerp(a, b, t);
		float th = Mathf.Acos(d), s = Mathf.Sin(th), wa = Mathf.Sin((1 - t) * th) / s, wb = Mathf.Sin(t * th) / s;
		return new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
	}
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t); if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
		Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
		float m = Mathf.Sqrt(Dot(q, q)); return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}
	public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
	public static Quaternion LookRotation(Vector3 f, Vector3 up) {
		f = f.normalized; if (f.sqrMagnitude < 1e-9f) return identity;
		Quaternion yaw = AngleAxis(Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, Vector3.up);
		Quaternion pitch = AngleAxis(-Mathf.Asin(Mathf.Clamp(f.y, -1, 1)) * Mathf.Rad2Deg, Vector3.right);
		return yaw * pitch;
	}
	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}
	public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
	public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
	public override bool Equals(object o) => o is Quaternion q && this == q;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode();
	public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
}
public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white => new Color(1, 1, 1); public static Color black => new Color(0, 0, 0);
	public static Color red => new Color(1, 0, 0); public static Color green => new Color(0, 1, 0);
	public static Color blue => new Color(0, 0, 1); public static Color yellow => new Color(1, 0.92f, 0.016f);
	public static Color cyan => new Color(0, 1, 1); public static Color magenta => new Color(1, 0, 1);
	public static Color gray => new Color(0.5f, 0.5f, 0.5f); public static Color grey => gray;
	public static Color clear => new Color(0, 0, 0, 0);
	public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
	public static Color operator *(Color c, float d) => new Color(c.r * d, c.g * d, c.b * d, c.a * d);
	public static Color operator *(Color c, Color d) => new Color(c.r * d.r, c.g * d.g, c.b * d.b, c.a * d.a);
	public static Color operator +(Color c, Color d) => new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
	public static Color operator -(Color c, Color d) => new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
	public static bool operator ==(Color c, Color d) => c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a;
	public static bool operator !=(Color c, Color d) => !(c == d);
	public override bool Equals(object o) => o is Color c && this == c;
	public override int GetHashCode() => r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode();
	public override string ToString() => string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}
public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
	public float xMin { get => x; set { width += x - value; x = value; } }
	public float yMin { get => y; set { height += y - value; y = value; } }
	public float xMax { get => x + width; set => width = value - x; }
	public float yMax { get => y + height; set => height = value - y; }
	public Vector2 center => new Vector2(x + width / 2, y + height / 2);
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	public bool Contains(Vector3 p) => Contains((Vector2)p);
	public override string ToString() => string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
}
public struct Bounds {
	public Vector3 center, extents;
	public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
	public Vector3 size { get => extents * 2; set => extents = value * 0.5f; }
	public Vector3 min { get => center - extents; set => SetMinMax(value, max); }
	public Vector3 max { get => center + extents; set => SetMinMax(min, value); }
	public void SetMinMax(Vector3 mn, Vector3 mx) { extents = (mx - mn) * 0.5f; center = mn + extents; }
	public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
	public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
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
	public override string ToString() => "Center: " + center + ", Extents: " + extents;
}
public struct Ray {
	Vector3 d;
	public Vector3 origin;
	public Vector3 direction { get => d; set => d = value.normalized; }
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; d = direction.normalized; }
	public Vector3 GetPoint(float t) => origin + d * t;
}
public struct Matrix4x4 {
	internal Vector3 o, x, y, z;
	public static Matrix4x4 identity => new Matrix4x4 { x = Vector3.right, y = Vector3.up, z = Vector3.forward };
	public Vector3 MultiplyPoint3x4(Vector3 p) => o + x * p.x + y * p.y + z * p.z;
	public Vector3 MultiplyPoint(Vector3 p) => MultiplyPoint3x4(p);
	public Vector3 MultiplyVector(Vector3 p) => x * p.x + y * p.y + z * p.z;
}
public struct Resolution { public int width, height, refreshRate; }
public static class Mathf {
	public const float PI = (float)Math.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI, Infinity = float.PositiveInfinity, NegativeInfinity = float.NegativeInfinity, Epsilon = float.Epsilon;
	public static float Abs(float f) => Math.Abs(f); public static int Abs(int f) => Math.Abs(f);
	public static float Min(float a, float b) => a < b ? a : b; public static int Min(int a, int b) => a < b ? a : b;
	public static float Max(float a, float b) => a > b ? a : b; public static int Max(int a, int b) => a > b ? a : b;
	public static float Min(params float[] v) { float m = v[0]; foreach (float f in v) m = Min(m, f); return m; }
	public static float Max(params float[] v) { float m = v[0]; foreach (float f in v) m = Max(m, f); return m; }
	public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
	public static int Clamp(int v, int a, int b) => v < a ? a : v > b ? b : v;
	public static float Clamp01(float v) => Clamp(v, 0, 1);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	public static float InverseLerp(float a, float b, float v) => a == b ? 0 : Clamp01((v - a) / (b - a));
	public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);
	public static float DeltaAngle(float a, float b) { float d = Repeat(b - a, 360); return d > 180 ? d - 360 : d; }
	public static float MoveTowards(float a, float b, float d) => Abs(b - a) <= d ? b : a + Sign(b - a) * d;
	public static float SmoothStep(float a, float b, float t) { t = Clamp01(t); t = t * t * (3 - 2 * t); return a + (b - a) * t; }
	public static float Repeat(float t, float l) => t - Floor(t / l) * l;
	public static float PingPong(float t, float l) { t = Repeat(t, l * 2); return l - Abs(t - l); }
	public static float Sign(float f) => f >= 0 ? 1 : -1;
	public static float Sqrt(float f) => (float)Math.Sqrt(f); public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	public static float Exp(float f) => (float)Math.Exp(f); public static float Log(float f) => (float)Math.Log(f);
	public static float Log(float f, float b) => (float)Math.Log(f, b); public static float Log10(float f) => (float)Math.Log10(f);
	public static float Sin(float f) => (float)Math.Sin(f); public static float Cos(float f) => (float)Math.Cos(f);
	public static float Tan(float f) => (float)Math.Tan(f); public static float Asin(float f) => (float)Math.Asin(f);
	public static float Acos(float f) => (float)Math.Acos(f); public static float Atan(float f) => (float)Math.Atan(f);
	public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	public static float Floor(float f) => (float)Math.Floor(f); public static float Ceil(float f) => (float)Math.Ceiling(f);
	public static float Round(float f) => (float)Math.Round(f);
	public static int FloorToInt(float f) => (int)Math.Floor(f); public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	public static int RoundToInt(float f) => (int)Math.Round(f);
	public static bool Approximately(float a, float b) => Abs(b - a) < Max(1e-6f * Max(Abs(a), Abs(b)), 1e-6f);
}
public static class Random {
	static System.Random r = new System.Random(0); static int s;
	public static int seed { get => s; set { s = value; r = new System.Random(value); } }
	public static float value => (float)r.NextDouble();
	public static float Range(float a, float b) => a + (b - a) * (float)r.NextDouble();
	public static int Range(int a, int b) => b <= a ? a : r.Next(a, b);
}
}
