// Stand-in for the Unity engine: a cloth, kept as the colliders it hangs from.
using System.Collections.Generic;

namespace UnityEngine
{
	public class InteractiveCloth : Component
	{
		public List<Collider> attached = new List<Collider>();

		public void AttachToCollider(Collider collider, bool tear, bool twoWay) { attached.Add(collider); }
		public void DetachFromCollider(Collider collider) { attached.Remove(collider); }
	}
}
