// Stand-in for the Unity engine's math, time, colour and log types that the game's scripts call.
// Unity's conventions: y is up, forward is +z, angles are degrees. Rotations hand on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		internal N.Vector3 N => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	/// <summary>Euler angles apply z, then x, then y, as in Unity; eulerAngles are each in [0, 360).</summary>
	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity => new Quaternion (N.Quaternion.Identity);

		public static Quaternion Euler (Vector3 euler)
		{
			const float rad = MathF.PI / 180f;
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (euler.y * rad, euler.x * rad, euler.z * rad));
		}

		/// <summary>Faces along forward with no roll; up is taken to be Vector3.up.</summary>
		public static Quaternion LookRotation (Vector3 forward, Vector3 up)
		{
			float flat = MathF.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler (new Vector3 (Deg (MathF.Atan2 (-forward.y, flat)), Deg (MathF.Atan2 (forward.x, forward.z)), 0));
		}

		public Vector3 eulerAngles
		{
			get {
				var m = N.Matrix4x4.CreateFromQuaternion (q);
				return new Vector3 (Deg (MathF.Asin (Math.Clamp (-m.M32, -1f, 1f))), Deg (MathF.Atan2 (m.M31, m.M33)), Deg (MathF.Atan2 (m.M12, m.M22)));
			}
		}

		public static Quaternion Inverse (Quaternion r) => new Quaternion (N.Quaternion.Inverse (r.q));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (N.Quaternion.Concatenate (b.q, a.q));
		public static Vector3 operator * (Quaternion r, Vector3 v) => Vector3.From (N.Vector3.Transform (v.N, r.q));

		static float Deg (float radians)
		{
			float d = radians * 180f / MathF.PI;
			return d < 0 ? d + 360f : d;
		}
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random ();

		public static float Range (float min, float max) => min + (float)rng.NextDouble () * (max - min);

		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) => rng.Next (min, max);
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color (1, 1, 1, 1);
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}
