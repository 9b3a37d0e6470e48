// Stand-in for the Unity engine: the screen's size and the cursor lock.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static bool lockCursor;
	}
}
