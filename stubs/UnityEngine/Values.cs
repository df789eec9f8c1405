// Stand-in for the Unity engine: vectors, colours, the camera and the raycast.
using System;
using System.Globalization;

namespace UnityEngine
{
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray
		{
			get { return new Color(0.5f, 0.5f, 0.5f, 1); }
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}

		public override string ToString()
		{
			// Numbers print in shortest form, so gray reads RGBA(0.5, 0.5, 0.5, 1). Unity prints
			// three decimals.
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Component
	{
	}

	public class Camera : Component
	{
		/// <summary>
		/// One fixed camera that is never null. Unity looks up the camera tagged MainCamera.
		/// </summary>
		public static readonly Camera main = new Camera();

		public float aspect = 16f / 9;

		/// <summary>
		/// Screen and world points are one here.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public static class Physics
	{
		internal static GameObject target;

		/// <summary>
		/// Hits the object that the mouse went down on, at the mouse point.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { collider = new Collider { owner = target }, point = ray.origin };
			return target != null;
		}
	}
}
