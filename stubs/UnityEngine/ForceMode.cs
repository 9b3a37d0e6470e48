// Stand-in for the Unity engine: how a force changes a Rigidbody's velocity.
namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange }
}
