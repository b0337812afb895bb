// Stand-in for the Unity 4 engine's value types (UnityEngine): vectors, rects, colours, rotations held
// as Euler angles, and the Mathf calls made.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 one {
			get { return new Vector3(1, 1, 1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a) {
			return a * d;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
			return from + (to - from) * Mathf.Clamp01(t);
		}

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	/// <summary>
	/// Holds Euler angles in degrees, each kept within 0 to 360 as Unity reports them.
	/// </summary>
	public struct Quaternion {
		private Vector3 m_Euler;

		/// <summary>
		/// Unlike Unity, which stores a four-component quaternion and derives eulerAngles from it,
		/// this getter returns the wrapped angles exactly as set. A triple such as (100, 0, 0)
		/// reads back unchanged here, where Unity gives an equivalent triple like (80, 180, 180).
		/// </summary>
		public Vector3 eulerAngles {
			get { return m_Euler; }
			set { m_Euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public static Quaternion Euler(Vector3 euler) {
			Quaternion q = new Quaternion();
			q.eulerAngles = euler;
			return q;
		}

		private static float Wrap(float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public override string ToString() {
			return m_Euler.ToString();
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center {
			get { return new Vector2(x + width / 2, y + height / 2); }
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white {
			get { return new Color(1, 1, 1, 1); }
		}
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01(float value) {
			return value < 0 ? 0 : value > 1 ? 1 : value;
		}
	}
}
