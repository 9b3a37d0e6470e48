// Stand-in for the Unity engine: plain physics on axis-aligned boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		const float gravity = 9.81f;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, distance);
		}

		/// <summary>The nearest non-trigger collider along the ray, skipping any that holds its start.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach(Collider c in Engine.All<Collider>()) {
				Vector3 lo = c.min, hi = c.max;
				// Triggers are never hit here; Unity's raycasts hit triggers by default.
				if(c.isTrigger || Inside(origin, lo, hi)) continue;
				float enter = 0, exit = distance;
				int face = -1;
				for(int i = 0; i < 3; i++) {
					if(d[i] == 0) {
						if(origin[i] < lo[i] || origin[i] > hi[i]) exit = -1;
						continue;
					}
					float a = (lo[i] - origin[i]) / d[i], b = (hi[i] - origin[i]) / d[i];
					if(a > b) { float t = a; a = b; b = t; }
					if(a > enter) { enter = a; face = i; }
					exit = Mathf.Min(exit, b);
				}
				if(face < 0 || enter > exit || (hit.collider && enter >= hit.distance)) continue;
				hit.normal = Vector3.zero;
				hit.normal[face] = d[face] > 0 ? -1 : 1;
				hit.distance = enter;
				hit.point = origin + d * enter;
				hit.collider = c;
			}
			return hit.collider;
		}

		static bool Inside(Vector3 p, Vector3 lo, Vector3 hi)
		{
			return p.x > lo.x && p.x < hi.x && p.y > lo.y && p.y < hi.y && p.z > lo.z && p.z < hi.z;
		}

		/// <summary>The highest top of a solid collider under self that is no higher than from and not
		/// below self's bottom.</summary>
		internal static bool Ground(Collider self, float from, out float top)
		{
			top = float.NegativeInfinity;
			Vector3 lo = self.min, hi = self.max;
			foreach(Collider c in Engine.All<Collider>()) {
				Vector3 l = c.min, h = c.max;
				if(!c.isTrigger && c.gameObject != self.gameObject && l.x < hi.x && lo.x < h.x && l.z < hi.z && lo.z < h.z
					&& h.y <= from && h.y >= lo.y - 0.001f && h.y > top) top = h.y;
			}
			return top > float.NegativeInfinity;
		}

		/// <summary>The fixed step: bodies move, fall and rest; then triggers that start or stop
		/// overlapping tell both objects.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach(Rigidbody b in Engine.All<Rigidbody>()) {
				if(b.useGravity) b.velocity.y -= gravity * dt;
				b.velocity *= Mathf.Max(0, 1 - b.drag * dt);
				Collider c = b.collider;
				float from = c ? c.min.y : 0;
				b.transform.position += b.velocity * dt;
				float top;
				// Only landing on a top face is resolved: a body moving sideways or upward passes
				// through solid colliders, which Unity would stop.
				if(c && !c.isTrigger && b.velocity.y <= 0 && Ground(c, from + 0.001f, out top)) {
					b.transform.position += Vector3.up * (top - c.min.y);
					b.velocity.y = 0;
				}
			}
			List<Collider> all = Engine.All<Collider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < all.Count; i++)
				for(int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if(a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && (Body(a) || Body(b)) && Overlap(a, b)) now.Add((a, b));
				}
			// No OnTriggerStay or OnCollisionEnter is ever sent, unlike Unity.
			foreach(var p in now)
				if(!touching.Contains(p)) Tell("OnTriggerEnter", p);
			foreach(var p in touching)
				if(!now.Contains(p)) Tell("OnTriggerExit", p);
			touching = now;
		}

		static void Tell(string message, (Collider a, Collider b) p)
		{
			Engine.SendAll(p.a.gameObject, message, p.b);
			Engine.SendAll(p.b.gameObject, message, p.a);
		}

		static bool Body(Collider c) { return c is CharacterController || c.rigidbody; }

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 al = a.min, ah = a.max, bl = b.min, bh = b.max;
			return al.x < bh.x && bl.x < ah.x && al.y < bh.y && bl.y < ah.y && al.z < bh.z && bl.z < ah.z;
		}
	}
}
