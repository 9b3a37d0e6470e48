// Stand-in for the Unity engine: a point or direction, with System.Numerics doing the math.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return ((N.Vector3)this).Length(); } }
		/// <summary>
		/// Only exact zero gives zero; Unity also does for lengths under 0.00001.
		/// </summary>
		public Vector3 normalized { get { return magnitude == 0 ? zero : this / magnitude; } }

		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if(i == 0) x = value; else if(i == 1) y = value; else z = value; }
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

		public static float Angle(Vector3 a, Vector3 b)
		{
			// A zero vector gives 90 here; Unity returns 0.
			float cos = N.Vector3.Dot(a.normalized, b.normalized);
			return (float)System.Math.Acos(Mathf.Clamp(cos, -1, 1)) * 180 / (float)System.Math.PI;
		}

		public static implicit operator N.Vector3(Vector3 v) { return new N.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return (N.Vector3)a + (N.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (N.Vector3)a - (N.Vector3)b; }
		public static Vector3 operator *(Vector3 a, float f) { return (N.Vector3)a * f; }
		public static Vector3 operator /(Vector3 a, float f) { return (N.Vector3)a / f; }
		/// <summary>
		/// Exact, where Unity's == counts vectors about 0.00001 apart as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return (N.Vector3)a == (N.Vector3)b; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}
}
