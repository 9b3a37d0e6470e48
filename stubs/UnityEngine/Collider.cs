// Stand-in for the Unity engine: an axis-aligned box in the world.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal virtual Vector3 Center() { return Vector3.zero; }
		internal virtual Vector3 Half() { return Vector3.zero; }
		internal Vector3 min { get { return transform.position + Center() - Half(); } }
		internal Vector3 max { get { return transform.position + Center() + Half(); } }
	}
}
