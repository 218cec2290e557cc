// Stands in for the Unity engine's math types and its Random, with the real arithmetic.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString () => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees, applied about z, then x, then y, as the engine does.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			float h = MathF.PI / 360;
			return new Quaternion(0, MathF.Sin(y * h), 0, MathF.Cos(y * h))
				* new Quaternion(MathF.Sin(x * h), 0, 0, MathF.Cos(x * h))
				* new Quaternion(0, 0, MathF.Sin(z * h), MathF.Cos(z * h));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) => random.Next(min, max);
		/// <summary>
		/// Never returns max, unlike Unity's float Range, which can return either bound.
		/// </summary>
		public static float Range (float min, float max) => min + (max - min) * (float) random.NextDouble();
	}
}
