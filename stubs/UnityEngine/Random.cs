// Stand-in for the Unity engine: random numbers, repeatable for a seed.
namespace UnityEngine
{
	public static class Random
	{
		static int current;
		static System.Random numbers = new System.Random();

		/// <summary>
		/// A seed repeats this stub's numbers, not the ones Unity gives for it.
		/// </summary>
		public static int seed { get { return current; } set { current = value; numbers = new System.Random(value); } }

		public static int Range(int min, int max) { return numbers.Next(min, max); }

		public static Vector3 insideUnitSphere
		{
			get {
				Vector3 v;
				do v = new Vector3((float)numbers.NextDouble() * 2 - 1, (float)numbers.NextDouble() * 2 - 1, (float)numbers.NextDouble() * 2 - 1);
				while(v.magnitude > 1);
				return v;
			}
		}
	}
}
