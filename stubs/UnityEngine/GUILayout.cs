// Stand-in for the Unity engine: GUI calls laid out one after another.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void Label(string text) { GUI.Draw("Label", new Rect(), text); }
	}
}
