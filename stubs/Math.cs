// stands in for Unity, not Unity: vectors, rotations and colours.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new(0f, 0f, 0f);
		public static Vector3 up => new(0f, 1f, 0f);
		public static Vector3 right => new(1f, 0f, 0f);
		public static Vector3 forward => new(0f, 0f, 1f);
		/// <summary>
		/// Any index past 1 gives z here; Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1f;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// left-handed, y up, z forward; angles in degrees
	public struct Quaternion {
		public float x, y, z, w;
		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		N.Quaternion Numerics => new(x, y, z, w);
		public static Quaternion identity => new(N.Quaternion.Identity);
		public static Quaternion Inverse(Quaternion q) => new(N.Quaternion.Inverse(q.Numerics));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.Numerics, b.Numerics, Math.Clamp(t, 0f, 1f)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.Numerics * b.Numerics);
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numerics);
			return new Vector3(r.X, r.Y, r.Z);
		}

		// z first, then x, then y
		public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180f, x * MathF.PI / 180f, z * MathF.PI / 180f));

		public Vector3 eulerAngles => new(
			Degrees(MathF.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f))),
			Degrees(MathF.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y))),
			Degrees(MathF.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z))));
		static float Degrees(float radians) => (radians * 180f / MathF.PI + 360f) % 360f;

		// up is the world's up
		public static Quaternion LookRotation(Vector3 forward) => Euler(Degrees(-MathF.Asin(forward.y / forward.magnitude)), Degrees(MathF.Atan2(forward.x, forward.z)), 0f);
	}

	public struct Color {
		public float r, g, b, a;
		public static Color cyan => new() { g = 1f, b = 1f, a = 1f };
	}
}
