// Stand-in for the Unity engine: whether a message needs a receiver.
namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }
}
