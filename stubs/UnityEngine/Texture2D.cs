// Stand-in for the Unity engine: an image, known by its name only.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
}
