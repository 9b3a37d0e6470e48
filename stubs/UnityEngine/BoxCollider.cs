// Stand-in for the Unity engine: a box collider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override Vector3 Center() { return center; }
		internal override Vector3 Half() { return size * 0.5f; }
	}
}
