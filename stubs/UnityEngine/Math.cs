// Stand-in for the Unity engine, which is not rebuilt: vectors, quaternions, rects, colours and Mathf.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

		/// <summary>
		/// Writes up to three decimals and drops trailing zeros, so this gives (1, 2.5), where
		/// Unity prints a fixed number of decimals.
		/// </summary>
		public override string ToString() => "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ")";
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		/// <summary>
		/// Same three-decimal text as Vector2, unlike Unity's fixed decimals.
		/// </summary>
		public override string ToString() => "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ")";
	}

	/// <summary>Euler angles in degrees, applied z, then x, then y.</summary>
	public struct Quaternion {
		public float x, y, z, w;

		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

		N.Quaternion q => new N.Quaternion(x, y, z, w);

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}

		/// <summary>Faces forward with the world's up kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler(Mathf.Atan2(-forward.y, flat) / Mathf.Deg2Rad, Mathf.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0);
		}

		public Vector3 eulerAngles {
			get {
				Vector3 forward = this * new Vector3(0, 0, 1), right = this * Vector3.right, up = this * Vector3.up;
				float pitch = (float)Math.Asin(Mathf.Clamp(-forward.y, -1, 1)), yaw, roll = 0;
				if (Math.Abs(forward.y) < 0.9999f) {
					yaw = Mathf.Atan2(forward.x, forward.z);
					roll = Mathf.Atan2(right.y, up.y);
				}
				else
					yaw = Mathf.Atan2(-right.z, right.x);
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
			set => this = Euler(value.x, value.y, value.z);
		}

		static float Degrees(float radians) {
			// Rounds to four decimal places of a degree before wrapping into 0 to 360, which Unity
			// does not, so a value just under 360 comes out as 0.
			float degrees = (float)Math.Round(radians / Mathf.Deg2Rad, 4) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	/// <summary>A rect from (x, y), width by height.</summary>
	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		internal const float Deg2Rad = (float)(Math.PI / 180);

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Exp(float power) => (float)Math.Exp(power);
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

		/// <summary>Goes from 0 up to length and back down, again and again.</summary>
		public static float PingPong(float t, float length) {
			t %= 2 * length;
			if (t < 0) t += 2 * length;
			return length - Math.Abs(t - length);
		}

		internal static string Text(float f) => (Math.Round(f, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture);
	}
}
