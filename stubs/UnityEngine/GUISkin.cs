// Stand-in for the Unity engine: the GUI's look.
namespace UnityEngine
{
	public class GUISkin
	{
		public GUIStyle verticalScrollbar = new GUIStyle { fixedWidth = 15 };
	}
}
