// Stand-in for Unity's math types: Vector2, Vector3, Quaternion, Color, Mathf and Random, with the
// operations the game's scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float a_x, float a_y)
		{
			x = a_x;
			y = a_y;
		}

		public static Vector2 operator -(Vector2 a_left, Vector2 a_right)
		{
			return new Vector2(a_left.x - a_right.x, a_left.y - a_right.y);
		}

		public static implicit operator Vector3(Vector2 a_vector)
		{
			return new Vector3(a_vector.x, a_vector.y, 0);
		}

		public static implicit operator Vector2(Vector3 a_vector)
		{
			return new Vector2(a_vector.x, a_vector.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float a_x, float a_y, float a_z)
		{
			x = a_x;
			y = a_y;
			z = a_z;
		}

		public Vector3(float a_x, float a_y)
		{
			x = a_x;
			y = a_y;
			z = 0;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get
			{
				float l_length = magnitude;
				return l_length > 1e-5f ? this / l_length : zero;
			}
		}

		public static Vector3 operator +(Vector3 a_left, Vector3 a_right)
		{
			return new Vector3(a_left.x + a_right.x, a_left.y + a_right.y, a_left.z + a_right.z);
		}

		public static Vector3 operator -(Vector3 a_left, Vector3 a_right)
		{
			return new Vector3(a_left.x - a_right.x, a_left.y - a_right.y, a_left.z - a_right.z);
		}

		public static Vector3 operator *(Vector3 a_vector, float a_scale)
		{
			return new Vector3(a_vector.x * a_scale, a_vector.y * a_scale, a_vector.z * a_scale);
		}

		public static Vector3 operator /(Vector3 a_vector, float a_scale)
		{
			return new Vector3(a_vector.x / a_scale, a_vector.y / a_scale, a_vector.z / a_scale);
		}

		public static float Dot(Vector3 a_left, Vector3 a_right)
		{
			return a_left.x * a_right.x + a_left.y * a_right.y + a_left.z * a_right.z;
		}

		public static Vector3 Cross(Vector3 a_left, Vector3 a_right)
		{
			return new Vector3(a_left.y * a_right.z - a_left.z * a_right.y, a_left.z * a_right.x - a_left.x * a_right.z, a_left.x * a_right.y - a_left.y * a_right.x);
		}

		public static float Distance(Vector3 a_from, Vector3 a_to)
		{
			return (a_to - a_from).magnitude;
		}

		/// <summary>
		/// In degrees, from 0 to 180.
		/// </summary>
		public static float Angle(Vector3 a_from, Vector3 a_to)
		{
			float l_cos = Dot(a_from.normalized, a_to.normalized);
			return (float)(Math.Acos(Math.Clamp(l_cos, -1.0f, 1.0f)) * 180.0 / Math.PI);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float a_x, float a_y, float a_z, float a_w)
		{
			x = a_x;
			y = a_y;
			z = a_z;
			w = a_w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a_left, Quaternion a_right)
		{
			return new Quaternion(
				a_left.w * a_right.x + a_left.x * a_right.w + a_left.y * a_right.z - a_left.z * a_right.y,
				a_left.w * a_right.y - a_left.x * a_right.z + a_left.y * a_right.w + a_left.z * a_right.x,
				a_left.w * a_right.z + a_left.x * a_right.y - a_left.y * a_right.x + a_left.z * a_right.w,
				a_left.w * a_right.w - a_left.x * a_right.x - a_left.y * a_right.y - a_left.z * a_right.z);
		}

		public static Vector3 operator *(Quaternion a_rotation, Vector3 a_vector)
		{
			Vector3 l_axis = new Vector3(a_rotation.x, a_rotation.y, a_rotation.z);
			Vector3 l_twice = Vector3.Cross(l_axis, a_vector) * 2.0f;
			return a_vector + l_twice * a_rotation.w + Vector3.Cross(l_axis, l_twice);
		}

		public static Quaternion Inverse(Quaternion a_rotation)
		{
			return new Quaternion(-a_rotation.x, -a_rotation.y, -a_rotation.z, a_rotation.w);
		}

		public static Quaternion AngleAxis(float a_angle, Vector3 a_axis)
		{
			double l_half = a_angle * Math.PI / 360.0;
			Vector3 l_axis = a_axis.normalized * (float)Math.Sin(l_half);
			return new Quaternion(l_axis.x, l_axis.y, l_axis.z, (float)Math.Cos(l_half));
		}

		/// <summary>
		/// Unity's order: around z, then x, then y.
		/// </summary>
		public static Quaternion Euler(float a_x, float a_y, float a_z)
		{
			return AngleAxis(a_y, Vector3.up) * AngleAxis(a_x, new Vector3(1, 0, 0)) * AngleAxis(a_z, Vector3.forward);
		}

		/// <summary>
		/// The rotation that turns the forward axis onto a_forward, keeping a_up upward.
		/// </summary>
		public static Quaternion LookRotation(Vector3 a_forward, Vector3 a_up)
		{
			Vector3 l_forward = a_forward.normalized;
			Vector3 l_right = Vector3.Cross(a_up, l_forward).normalized;
			Vector3 l_up = Vector3.Cross(l_forward, l_right);
			float l_trace = l_right.x + l_up.y + l_forward.z;
			if(l_trace > 0.0f)
			{
				float l_s = (float)Math.Sqrt(l_trace + 1.0f) * 2.0f;
				return new Quaternion((l_up.z - l_forward.y) / l_s, (l_forward.x - l_right.z) / l_s, (l_right.y - l_up.x) / l_s, 0.25f * l_s);
			}
			if(l_right.x > l_up.y && l_right.x > l_forward.z)
			{
				float l_s = (float)Math.Sqrt(1.0f + l_right.x - l_up.y - l_forward.z) * 2.0f;
				return new Quaternion(0.25f * l_s, (l_up.x + l_right.y) / l_s, (l_forward.x + l_right.z) / l_s, (l_up.z - l_forward.y) / l_s);
			}
			if(l_up.y > l_forward.z)
			{
				float l_s = (float)Math.Sqrt(1.0f + l_up.y - l_right.x - l_forward.z) * 2.0f;
				return new Quaternion((l_up.x + l_right.y) / l_s, 0.25f * l_s, (l_forward.y + l_up.z) / l_s, (l_forward.x - l_right.z) / l_s);
			}
			float l_last = (float)Math.Sqrt(1.0f + l_forward.z - l_right.x - l_up.y) * 2.0f;
			return new Quaternion((l_forward.x + l_right.z) / l_last, (l_forward.y + l_up.z) / l_last, 0.25f * l_last, (l_right.y - l_up.x) / l_last);
		}

		public static Quaternion Slerp(Quaternion a_from, Quaternion a_to, float a_t)
		{
			a_t = Math.Clamp(a_t, 0.0f, 1.0f);
			float l_cos = a_from.x * a_to.x + a_from.y * a_to.y + a_from.z * a_to.z + a_from.w * a_to.w;
			if(l_cos < 0.0f)
			{
				l_cos = -l_cos;
				a_to = new Quaternion(-a_to.x, -a_to.y, -a_to.z, -a_to.w);
			}
			float l_from = 1.0f - a_t;
			float l_to = a_t;
			if(l_cos < 0.9995f)
			{
				double l_angle = Math.Acos(l_cos);
				l_from = (float)(Math.Sin((1.0f - a_t) * l_angle) / Math.Sin(l_angle));
				l_to = (float)(Math.Sin(a_t * l_angle) / Math.Sin(l_angle));
			}
			return new Quaternion(a_from.x * l_from + a_to.x * l_to, a_from.y * l_from + a_to.y * l_to, a_from.z * l_from + a_to.z * l_to, a_from.w * l_from + a_to.w * l_to);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float a_r, float a_g, float a_b, float a_a)
		{
			r = a_r;
			g = a_g;
			b = a_b;
			a = a_a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Abs(float a_value)
		{
			return Math.Abs(a_value);
		}
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		public static float Range(float a_min, float a_max)
		{
			// a_max itself never comes out here; Unity's float Range includes it.
			return a_min + (float)s_random.NextDouble() * (a_max - a_min);
		}

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int a_min, int a_max)
		{
			return a_max > a_min ? s_random.Next(a_min, a_max) : a_min;
		}
	}
}
