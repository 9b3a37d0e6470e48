// Stand-in for the Unity engine: the base of the game's scripts; Engine calls their messages.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

		internal override void Copied() { started = false; }
	}
}
