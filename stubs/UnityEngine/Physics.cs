// Plain stand-in for the Unity engine (not Unity itself): bodies that move by their velocity, box
// colliders that report the start of an overlap, and line casts.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		internal Vector3? last;

		public Vector3 position {
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	// A box of the given size around its object's position.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal void Box(Vector3 at, out Vector3 min, out Vector3 max) {
			Vector3 half = size * 0.5f;
			min = at - half;
			max = at + half;
		}
	}

	public class Collision {
		public GameObject gameObject { get; private set; }
		internal Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public static class Physics {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// True when the segment crosses a solid collider, leaving out any box that holds its start.
		public static bool Linecast(Vector3 start, Vector3 end) {
			foreach (Collider c in Colliders()) {
				if (c.isTrigger) continue;
				Vector3 min, max;
				c.Box(c.transform.position, out min, out max);
				if (!Inside(start, min, max) && Crosses(start, end, min, max)) return true;
			}
			return false;
		}

		static List<Collider> Colliders() {
			List<Collider> found = new List<Collider>();
			foreach (GameObject g in Host.objects) {
				if (!g.inHierarchy) continue;
				foreach (Component c in g.components) if (c is Collider) found.Add((Collider)c);
			}
			return found;
		}

		static bool Inside(Vector3 p, Vector3 min, Vector3 max) {
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		static bool Crosses(Vector3 a, Vector3 b, Vector3 min, Vector3 max) {
			float enter = 0, exit = 1;
			float[] from = { a.x, a.y, a.z }, to = { b.x, b.y, b.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int k = 0; k < 3; k++) {
				float d = to[k] - from[k];
				if (d == 0) {
					if (from[k] < lo[k] || from[k] > hi[k]) return false;
					continue;
				}
				float t1 = (lo[k] - from[k]) / d, t2 = (hi[k] - from[k]) / d;
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit;
		}

		// One physics step: bodies move by velocity x step, then each pair of boxes that has just
		// begun to overlap is told so. A body's box covers its whole path since the last step.
		internal static void Step(float step) {
			var from = new Dictionary<Rigidbody, Vector3>();
			foreach (GameObject g in Host.objects) {
				Rigidbody body = g.rigidbody;
				if (body == null || !g.inHierarchy) continue;
				from[body] = body.last ?? body.position;
				body.position = body.position + body.velocity * step;
				body.last = body.position;
			}
			List<Collider> colliders = Colliders();
			var boxes = new Dictionary<Collider, (Vector3 min, Vector3 max, bool moving)>();
			foreach (Collider c in colliders) {
				Rigidbody body = c.gameObject.rigidbody;
				Vector3 min, max, min2, max2;
				c.Box(c.transform.position, out min, out max);
				if (body == null) {
					boxes[c] = (min, max, false);
					continue;
				}
				c.Box(from[body], out min2, out max2);
				boxes[c] = (new Vector3(Math.Min(min.x, min2.x), Math.Min(min.y, min2.y), Math.Min(min.z, min2.z)),
					new Vector3(Math.Max(max.x, max2.x), Math.Max(max.y, max2.y), Math.Max(max.z, max2.z)), true);
			}

			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					var boxA = boxes[a];
					var boxB = boxes[b];
					if (!boxA.moving && !boxB.moving || a.gameObject == b.gameObject) continue;
					if (boxA.max.x < boxB.min.x || boxB.max.x < boxA.min.x || boxA.max.y < boxB.min.y || boxB.max.y < boxA.min.y
						|| boxA.max.z < boxB.min.z || boxB.max.z < boxA.min.z) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)) && !touching.Contains((b, a))) Begin(a, b);
				}
			}
			touching = now;
		}

		static void Begin(Collider a, Collider b) {
			if (a.isTrigger || b.isTrigger) {
				Host.SendAll(a.gameObject, "OnTriggerEnter", b);
				Host.SendAll(b.gameObject, "OnTriggerEnter", a);
			} else {
				Host.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
				Host.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
			}
		}
	}
}
