// A stand-in for the Unity engine: the vectors, rotations and numbers that the scripts in src/ use.
// Written from what the scripts call; it is not Unity's own code.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 down => new Vector2(0, -1);
		public static Vector2 right => new Vector2(1, 0);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Distance(Vector3 a, Vector3 b) {
			var gap = a - b;
			return (float)Math.Sqrt(gap.x * gap.x + gap.y * gap.y + gap.z * gap.z);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		/// <summary>
		/// Only an exact length of 0 gives the zero vector here; Unity's Normalize also gives zero
		/// for any length at or below 1e-5.
		/// </summary>
		public void Normalize() {
			float length = Distance(this, default);
			this = length > 0 ? this / length : default;
		}
	}

	public struct Quaternion {
		// The game is 2D: only the turn about z is kept.
		internal float z, w;
		Quaternion(float z, float w) { this.z = z; this.w = w; }

		/// <summary>
		/// Here x and y are ignored and only z makes the rotation; Unity's Quaternion.Euler builds
		/// a full rotation from all three angles.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			double half = z * Math.PI / 360;
			return new Quaternion((float)Math.Sin(half), (float)Math.Cos(half));
		}
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			float sign = a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			float qz = a.z + (sign * b.z - a.z) * t, qw = a.w + (sign * b.w - a.w) * t;
			float length = (float)Math.Sqrt(qz * qz + qw * qw);
			return new Quaternion(qz / length, qw / length);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);
		public static float Round(float f) => (float)Math.Round(f);
		public static int Min(int a, int b) => Math.Min(a, b);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		// The float form includes its maximum; the int form excludes it.
		public static float Range(float min, float max) => min + (max - min) * source.Next(int.MaxValue) / (float)(int.MaxValue - 1);
		public static int Range(int min, int max) => source.Next(min, max);

		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					var point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (Vector3.Distance(point, default) <= 1) return point;
				}
			}
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
