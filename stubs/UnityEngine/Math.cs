// Stand-in for the Unity engine: Vector2, Vector3, Quaternion and Mathf, with Unity's conventions:
// Euler angles in degrees applied Z, then X, then Y; yaw 0 faces +z and yaw 90 faces +x.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Only this direction is given here; Unity also converts a Vector3 to a Vector2
		/// implicitly, dropping z.
		/// </summary>
		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static Vector3 operator * (float d, Vector3 v)
		{
			return v * d;
		}

		public override string ToString ()
		{
			return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")";
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion qx = axis(x, 1f, 0f, 0f);
			Quaternion qy = axis(y, 0f, 1f, 0f);
			Quaternion qz = axis(z, 0f, 0f, 1f);
			return qy * qx * qz;
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		static Quaternion axis (float degrees, float ax, float ay, float az)
		{
			float half = degrees * Mathf.Deg2Rad * 0.5f;
			float s = Mathf.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, Mathf.Cos(half));
		}

		/// <summary>
		/// Each angle in 0..360.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				float ex = Mathf.Asin(Mathf.Clamp(2f * (w * x - y * z), -1f, 1f));
				float ey = Mathf.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
				float ez = Mathf.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
				return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360f), Mathf.Repeat(ey * Mathf.Rad2Deg, 360f), Mathf.Repeat(ez * Mathf.Rad2Deg, 360f));
			}
		}

		public Quaternion normalized
		{
			get
			{
				float length = Mathf.Sqrt(x * x + y * y + z * z + w * w);
				if (length < 1e-6f) return identity;
				return new Quaternion(x / length, y / length, z / length, w / length);
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float tx = 2f * (q.y * v.z - q.z * v.y);
			float ty = 2f * (q.z * v.x - q.x * v.z);
			float tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}

		/// <summary>
		/// The shorter way from a to b, t clamped to 0..1.
		/// </summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0f)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1f - t;
			float wb = t;
			if (dot < 0.9995f)
			{
				float theta = (float) Math.Acos(dot);
				float sin = Mathf.Sin(theta);
				wa = Mathf.Sin((1f - t) * theta) / sin;
				wb = Mathf.Sin(t * theta) / sin;
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w).normalized;
		}
	}

	public static class Mathf
	{
		public const float PI = (float) Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		/// <summary>
		/// Only float overloads are given here; Unity's Mathf also has int versions of Abs, Min and
		/// Clamp, and a params form of Min.
		/// </summary>
		public static float Abs (float f) { return Math.Abs(f); }
		public static float Sqrt (float f) { return (float) Math.Sqrt(f); }
		public static float Sin (float f) { return (float) Math.Sin(f); }
		public static float Cos (float f) { return (float) Math.Cos(f); }
		public static float Asin (float f) { return (float) Math.Asin(f); }
		public static float Atan2 (float y, float x) { return (float) Math.Atan2(y, x); }
		public static float Min (float a, float b) { return Math.Min(a, b); }

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp01 (float value)
		{
			return Clamp(value, 0f, 1f);
		}

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp01(t);
		}

		public static float MoveTowards (float current, float target, float maxDelta)
		{
			if (Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}

		/// <summary>
		/// t wrapped into 0..length.
		/// </summary>
		public static float Repeat (float t, float length)
		{
			return Clamp(t - (float) Math.Floor(t / length) * length, 0f, length);
		}

		/// <summary>
		/// The shortest difference from current to target, in -180..180 degrees.
		/// </summary>
		public static float DeltaAngle (float current, float target)
		{
			float delta = Repeat(target - current, 360f);
			if (delta > 180f) delta -= 360f;
			return delta;
		}
	}
}
