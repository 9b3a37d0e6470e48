// Stand-in for the Unity engine: level loads and quitting.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>Loads at the frame's end.</summary>
		public static void LoadLevel(string name) { Engine.pending = name; }

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}
}
