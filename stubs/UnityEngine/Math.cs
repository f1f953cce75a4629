// Stand-in for the Unity engine (not Unity's code): vectors, rotations, rectangles and boxes.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { var m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

		public override string ToString () {
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion AngleAxis (float degrees, Vector3 axis) {
			var half = degrees * Math.PI / 360;
			var s = (float)Math.Sin(half);
			axis = axis.normalized;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		// Turns about z, then x, then y, as Unity does.
		internal static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		// The angles that Euler turns back into this rotation, each 0 to 360; at x = 90 or 270, z is 0.
		internal Vector3 eulerAngles {
			get {
				double sinX = 2 * (w * x - y * z);
				if (Math.Abs(sinX) > 0.99999)
					return new Vector3(Degrees(Math.Asin(Math.Sign(sinX))), Degrees(Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z))), 0);
				return new Vector3(Degrees(Math.Asin(sinX)), Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees (double radians) {
			var degrees = (float)(radians * 180 / Math.PI);
			return degrees < 0 ? degrees + 360 : degrees;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString () {
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ", " + w.ToString("0.00") + ")";
		}
	}

	// Only the scale: what the GUI uses.
	public struct Matrix4x4 {
		internal Vector3 scale;

		/// <summary>
		/// Position and rotation are dropped here; Unity's TRS keeps all three in a full 4 by 4
		/// matrix.
		/// </summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) {
			return new Matrix4x4 { scale = s };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		internal Rect Intersect (Rect other) {
			float left = Math.Max(x, other.x), top = Math.Max(y, other.y);
			return new Rect(left, top, Math.Min(x + width, other.x + other.width) - left, Math.Min(y + height, other.y + other.height) - top);
		}

		public override string ToString () {
			return x.ToString("0") + "," + y.ToString("0") + " " + width.ToString("0") + "x" + height.ToString("0");
		}
	}

	public struct Color {
		/// <summary>
		/// This Color has no channels; Unity's black is (0, 0, 0, 1), with alpha 1.
		/// </summary>
		public static Color black { get { return new Color(); } }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Max(0, Math.Min(1, t));
		}

		public static float Cos (float f) { return (float)Math.Cos(f); }
		public static float Sin (float f) { return (float)Math.Sin(f); }
	}

	// An axis-aligned box; Intersects counts boxes that touch.
	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public bool Intersects (Bounds other) {
			for (int i = 0; i < 3; i++)
				if (Math.Abs(center[i] - other.center[i]) > (size[i] + other.size[i]) / 2) return false;
			return true;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
	}
}
