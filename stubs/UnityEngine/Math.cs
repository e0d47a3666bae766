// Stands in for the Unity engine's math types (Vector3, Vector2, Quaternion, Color, Rect, Mathf, Random).
// It is not the Unity engine: plain value types with the members the game scripts call.
using System;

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

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		internal float Length
		{
			get { return MathF.Sqrt(x * x + y * y + z * z); }
		}

		internal static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).Length;
		}

		public override string ToString ()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion { w = 1 };

		/// <summary>
		/// Turns about z, then x, then y, by the given degrees.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float Half = MathF.PI / 360;
			float sx = MathF.Sin(x * Half), cx = MathF.Cos(x * Half);
			float sy = MathF.Sin(y * Half), cy = MathF.Cos(y * Half);
			float sz = MathF.Sin(z * Half), cz = MathF.Cos(z * Half);
			return new Quaternion {
				x = sx * cy * cz + cx * sy * sz,
				y = cx * sy * cz - sx * cy * sz,
				z = cx * cy * sz - sx * sy * cz,
				w = cx * cy * cz + sx * sy * sz
			};
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			Vector3 Axis = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 Twice = Vector3.Cross(Axis, point) * 2;
			return point + Twice * rotation.w + Vector3.Cross(Axis, Twice);
		}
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
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Atan2 (float y, float x)
		{
			return MathF.Atan2(y, x);
		}

		public static int FloorToInt (float f)
		{
			return (int)MathF.Floor(f);
		}
	}

	public static class Random
	{
		private static System.Random Generator = new System.Random();

		public static void InitState (int seed)
		{
			// Seeds System.Random, so a given seed yields a different sequence here than in Unity,
			// whose own generator is not System.Random; outcomes that rely on a seed's values in
			// Unity do not carry over to this stub.
			Generator = new System.Random(seed);
		}

		/// <summary>
		/// Excludes max, unless min equals max.
		/// </summary>
		public static int Range (int min, int max)
		{
			return Generator.Next(min, max);
		}

		/// <summary>
		/// Includes both ends.
		/// </summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * (Generator.Next(16777217) / 16777216f);
		}
	}
}
