// Stand-in for the Unity engine: the vector, rotation and number types the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// Trailing zeros are dropped, so (1, 0.5, 0) prints as "(1, 0.5, 0)", unlike Unity, which
		/// pads each part to a fixed number of decimals.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y, as Unity applies them.</summary>
		public static Quaternion Euler(Vector3 e) => Axis(0, 1, 0, e.y) * Axis(1, 0, 0, e.x) * Axis(0, 0, 1, e.z);

		static Quaternion Axis(float ax, float ay, float az, float deg)
		{
			float h = deg * MathF.PI / 360f, s = MathF.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(h));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>A whole number from min up to, not including, max.</summary>
		public static int Range(int min, int max) => rng.Next(min, max);
	}
}
