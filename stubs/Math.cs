// Stand-in for UnityEngine's maths types: the members that the scripts and the host use.
using System.Globalization;
using Numerics = System.Numerics;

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

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3 : IEquatable<Vector3>
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => MathF.Sqrt(sqrMagnitude);

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		/// <summary>
		/// Exact comparison, unlike Unity's ==, which counts vectors less than about 1e-5 apart as
		/// equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.Equals(b);
		public static bool operator !=(Vector3 a, Vector3 b) => !a.Equals(b);
		public bool Equals(Vector3 other) => x == other.x && y == other.y && z == other.z;
		public override bool Equals(object other) => other is Vector3 v && Equals(v);
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);

		internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);
		internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	/// <summary>
	/// A rotation. Euler angles are in degrees and turn about z, then x, then y, as in Unity.
	/// </summary>
	public struct Quaternion
	{
		internal Numerics.Quaternion q;

		public static Quaternion identity => new Quaternion { q = Numerics.Quaternion.Identity };

		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad) };
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion { q = Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.N), angle * Mathf.Deg2Rad) };
		}

		public static Quaternion Inverse(Quaternion rotation) => new Quaternion { q = Numerics.Quaternion.Inverse(rotation.q) };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };
		public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(Numerics.Vector3.Transform(v.N, a.q));

		/// <summary>Each angle in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get
			{
				// Rows of the rotation matrix, read as R = Ry * Rx * Rz.
				Numerics.Quaternion n = Numerics.Quaternion.Normalize(q);
				float m12 = 2 * (n.Y * n.Z - n.X * n.W);
				float x = MathF.Asin(Math.Clamp(-m12, -1f, 1f)), y, z;
				if (MathF.Abs(m12) < 0.99999f)
				{
					y = MathF.Atan2(2 * (n.X * n.Z + n.Y * n.W), 1 - 2 * (n.X * n.X + n.Y * n.Y));
					z = MathF.Atan2(2 * (n.X * n.Y + n.Z * n.W), 1 - 2 * (n.X * n.X + n.Z * n.Z));
				}
				else
				{
					y = MathF.Atan2(-2 * (n.X * n.Z - n.Y * n.W), 1 - 2 * (n.Y * n.Y + n.Z * n.Z));
					z = 0;
				}
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(float radians)
		{
			// Rounding to three decimals makes near-whole angles read exactly, which Unity does
			// not do. Math.Abs turns -0 into 0.
			float d = MathF.Round(radians * Mathf.Rad2Deg, 3) % 360;
			return d < 0 ? d + 360 : Math.Abs(d);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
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

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = MathF.PI / 180;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Abs(float f) => MathF.Abs(f);
		/// <summary>1 for zero and above, -1 below.</summary>
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
	}
}
