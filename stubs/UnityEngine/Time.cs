// Stand-in for the Unity engine: the frame's time; each frame is one fixed step of 0.02 s.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		public static float timeSinceLevelLoad;
	}
}
