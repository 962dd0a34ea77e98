// Plain stand-in for the Unity engine (not Unity itself): the value types and maths that the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector4(Vector2 v) { return new Vector4(v.x, v.y, 0, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4 {
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y, angles in degrees.
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		internal Vector3 Rotate(Vector3 v) {
			Quaternion r = this * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-x, -y, -z, w);
			return new Vector3(r.x, r.y, r.z);
		}

		// The rotation that turns (0, 0, 1) to face the direction, with no roll.
		internal static Quaternion Facing(Vector3 d) {
			double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			return Euler((float)pitch, (float)yaw, 0);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		/// <summary>
		/// Prints only r, g and b to two places, unlike Unity, whose Color.ToString gives all four
		/// channels, alpha included, as RGBA(...) to three places.
		/// </summary>
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", r, g, b); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		internal bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf {
		internal static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	// Seeded on first use in a run, so a run can be played again the same way.
	public static class Random {
		static System.Random source;
		/// <summary>
		/// The seed here is always 1, unlike Unity, which starts its generator from a different
		/// seed each launch.
		/// </summary>
		static System.Random Source { get { return source ?? (source = new System.Random(1)); } }
		public static int Range(int min, int max) { return max <= min ? min : Source.Next(min, max); }
		/// <summary>
		/// Never returns max, since NextDouble stays below 1, unlike Unity's float Range, which can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)Source.NextDouble() * (max - min); }
	}
}
