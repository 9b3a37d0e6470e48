// Stand-in for the Unity engine: a mesh, known by its name only.
namespace UnityEngine
{
	public class Mesh : Object
	{
	}
}
