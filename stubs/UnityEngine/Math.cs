// Stand-in for the Unity engine, which these machines lack: the math types that the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// Equal when less than 1e-5 apart.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		// One 0.02 s frame of a critically damped spring toward target, solved exactly: it never
		// passes the target, and from rest it comes within 1e-5 of 0.15 in about 6 smoothTimes.
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime),
				Damp(current.y, target.y, ref currentVelocity.y, smoothTime),
				Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
		}

		static float Damp(float current, float target, ref float velocity, float smoothTime)
		{
			float step = 0.02f, k = 2f / smoothTime, offset = current - target, a = velocity + k * offset;
			float decay = (float)Math.Exp(-k * step);
			float next = target + (offset + a * step) * decay;
			velocity = (velocity - k * a * step) * decay;
			if ((target - next) * offset > 0)
			{
				velocity = 0;
				return target;
			}
			return next;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Degrees, turning about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double half = Math.PI / 360;
			float sx = (float)Math.Sin(x * half), cx = (float)Math.Cos(x * half);
			float sy = (float)Math.Sin(y * half), cy = (float)Math.Cos(y * half);
			float sz = (float)Math.Sin(z * half), cz = (float)Math.Cos(z * half);
			return new Quaternion
			{
				x = cy * sx * cz + sy * cx * sz,
				y = sy * cx * cz - cy * sx * sz,
				z = cy * cx * sz - sy * sx * cz,
				w = cy * cx * cz + sy * sx * sz
			};
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Acos(float f) => (float)Math.Acos(f);
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color green => new Color { g = 1, a = 1 };
		public static Color blue => new Color { b = 1, a = 1 };
		public static Color red => new Color { r = 1, a = 1 };
		public static Color black => new Color { a = 1 };
	}
}
