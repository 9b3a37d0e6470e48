// Stand-in for the Unity engine: holds an object's mesh.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
