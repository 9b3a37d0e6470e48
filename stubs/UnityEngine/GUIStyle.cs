// Stand-in for the Unity engine: a GUI element's look.
namespace UnityEngine
{
	public class GUIStyle
	{
		public float fixedWidth;
	}
}
