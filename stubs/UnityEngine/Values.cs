// Stands in for the Unity engine's value types and maths.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);

		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);

		/// <summary>
		/// Unity also converts Vector3 to Vector2 implicitly; only this direction exists here.
		/// </summary>
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;

		public bool Contains(Vector3 point) => point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && point.z >= min.z && point.z <= max.z;
	}

	public static class Mathf
	{
		/// <summary>
		/// Unity's Mathf also has a float Min and an int Max.
		/// </summary>
		public static int Min(int a, int b) => System.Math.Min(a, b);

		public static float Max(float a, float b) => System.Math.Max(a, b);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The cast rounds the highest doubles up to 1, so 1 is included as in the engine.
		public static float value => (float)random.NextDouble();
	}
}
