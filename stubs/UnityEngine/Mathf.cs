// Stand-in for the Unity engine: float math.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }

		/// <summary>Goes from 0 up to length and back, over and over.</summary>
		public static float PingPong(float t, float length)
		{
			float r = t % (2 * length);
			if(r < 0) r += 2 * length;
			return length - Abs(r - length);
		}
	}
}
