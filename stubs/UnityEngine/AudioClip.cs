// Stand-in for the Unity engine: a sound, known by its name only.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
