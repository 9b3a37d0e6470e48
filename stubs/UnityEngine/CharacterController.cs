// Stand-in for the Unity engine: a collider moved by its script; it settles on what is below.
namespace UnityEngine
{
	public class CharacterController : Collider
	{
		const float stepOffset = 0.3f;
		public float height = 2;
		public float radius = 0.5f;
		public bool isGrounded;

		internal override Vector3 Half() { return new Vector3(radius, height / 2, radius); }

		/// <summary>Moves, then stands on a collider below whose top is no more than a step above the
		/// old bottom.</summary>
		public void Move(Vector3 motion)
		{
			float from = min.y + stepOffset;
			transform.position += motion;
			float top = 0;
			isGrounded = motion.y <= 0 && Physics.Ground(this, from, out top);
			if(isGrounded) transform.position += Vector3.up * (top - min.y);
		}
	}
}
