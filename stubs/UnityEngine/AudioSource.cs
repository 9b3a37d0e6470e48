// Stand-in for the Unity engine: a sound that plays from the start; playing a clip prints it.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying = true;

		public void Stop()
		{
			isPlaying = false;
			Engine.Print("sound stops at " + name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.Print("sound " + clip + " at " + position); }
	}
}
