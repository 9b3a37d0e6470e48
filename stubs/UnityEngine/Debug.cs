// Stand-in for the Unity engine: Debug.Log prints.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.Print("" + message); }
	}
}
