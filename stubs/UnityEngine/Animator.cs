// Stand-in for the Unity engine: plays a named state (no animation runs).
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;
		public string playing;

		public void Play(string state) { playing = state; }
	}
}
