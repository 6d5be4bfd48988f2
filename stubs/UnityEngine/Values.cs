// Stand-in for the Unity engine's value types and maths (namespace UnityEngine): vectors, colour,
// rectangle, Mathf and Random, as far as the game uses them. Not Unity's code.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int index] {
			// Any index other than 0 or 1 gives z here, where Unity throws for an index outside 0
			// to 2; there is also no setter.
			get { return index == 0 ? x : index == 1 ? y : z; }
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

		public static Color black { get { return new Color(0.0f, 0.0f, 0.0f, 1.0f); } }
		public static Color white { get { return new Color(1.0f, 1.0f, 1.0f, 1.0f); } }
		public static Color red { get { return new Color(1.0f, 0.0f, 0.0f, 1.0f); } }
		public static Color green { get { return new Color(0.0f, 1.0f, 0.0f, 1.0f); } }
		public static Color blue { get { return new Color(0.0f, 0.0f, 1.0f, 1.0f); } }
		public static Color cyan { get { return new Color(0.0f, 1.0f, 1.0f, 1.0f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1.0f); } }

		public override string ToString() {
			return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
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

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)Math.Cos(f);
		}

		public static float Abs(float f) {
			return Math.Abs(f);
		}

		public static float Max(float a, float b) {
			return Math.Max(a, b);
		}

		/// <summary>
		/// 1 for zero too, as Unity has it.
		/// </summary>
		public static float Sign(float f) {
			return f >= 0.0f ? 1.0f : -1.0f;
		}
	}

	public static class Random {
		static System.Random _random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so value here is never 1, and the float Range never returns
		/// max. Unity includes both ends in each of them.
		/// </summary>
		public static float value { get { return (float)_random.NextDouble(); } }

		public static float Range(float min, float max) {
			return min + value * (max - min);
		}

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max) {
			return _random.Next(min, max);
		}
	}
}
