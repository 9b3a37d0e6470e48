// Stand-in for the Unity engine: a rotation; System.Numerics does the math, and Euler angles
// apply z, then x, then y, in degrees, as in Unity.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Quaternion
	{
		const float toRadians = (float)System.Math.PI / 180;
		public float x, y, z, w;

		public static Quaternion identity { get { return N.Quaternion.Identity; } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return N.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians);
		}

		public static Quaternion Euler(Vector3 v) { return Euler(v.x, v.y, v.z); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			// A zero axis gives NaN components here, where Unity gives the identity rotation.
			return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * toRadians);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			float flat = (float)System.Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)-System.Math.Atan2(forward.y, flat) / toRadians, (float)System.Math.Atan2(forward.x, forward.z) / toRadians, 0);
		}

		public static Quaternion Inverse(Quaternion q) { return N.Quaternion.Inverse(q); }

		/// <summary>Each angle in 0 to 360.</summary>
		public Vector3 eulerAngles
		{
			get {
				float ex = (float)System.Math.Asin(Mathf.Clamp(2 * (w * x - y * z), -1, 1));
				float ey = (float)System.Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)System.Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(float radians)
		{
			float d = radians / toRadians % 360;
			if(d <= 0) d += 360;
			return d >= 360 ? 0 : d;
		}

		public static implicit operator N.Quaternion(Quaternion q) { return new N.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return (N.Quaternion)a * (N.Quaternion)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return N.Vector3.Transform(v, q); }
	}
}
