// Stand-in for the Unity engine: a sphere collider, kept as the box around it.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override Vector3 Half() { return Vector3.one * radius; }
	}
}
