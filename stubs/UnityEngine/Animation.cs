// Stand-in for the Unity engine: plays a named clip (no animation runs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string clip]
		{
			get {
				if(!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void Play(string clip) { playing = clip; }

		internal override void Copied() { states = new Dictionary<string, AnimationState>(); }
	}
}
