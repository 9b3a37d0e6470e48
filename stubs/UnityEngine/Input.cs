// Stand-in for the Unity engine: the keys the host holds in this frame.
namespace UnityEngine
{
	public static class Input
	{
		public static bool anyKey { get { return Engine.keys.Count > 0; } }
		public static bool GetKey(KeyCode key) { return Engine.keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key) && !Engine.lastKeys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
	}
}
