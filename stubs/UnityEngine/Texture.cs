// Stand-in for the Unity engine: an image, known by its name only.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
