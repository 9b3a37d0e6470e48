// Stand-in for the Unity engine: a body that the fixed step moves (no rotation).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if(mode == ForceMode.Force) force *= Time.fixedDeltaTime;
			if(mode != ForceMode.VelocityChange) force /= mass;
			velocity += force;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
	}
}
