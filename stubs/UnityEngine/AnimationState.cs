// Stand-in for the Unity engine: a clip's speed.
namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1;
	}
}
