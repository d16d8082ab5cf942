// Stand-in for the Unity engine, not Unity: colliders, bodies and ray casts as plain state. No
// physics is simulated; the host moves bodies and reports contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {

		/// <summary>
		/// The stand-in's collider shape: a sphere of this radius at its object's position.
		/// </summary>
		internal const float radius = 2f;
	}

	public class WheelCollider : Collider {

		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		/// <summary>
		/// Set by the host; a wheel touches the ground unless told otherwise.
		/// </summary>
		public bool isGrounded = true;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit();
			return isGrounded;
		}
	}

	public struct WheelHit {
	}

	public class Rigidbody : Component {

		public Vector3 velocity;
		public Vector3 centerOfMass;

		/// <summary>
		/// A force on a body of mass 1, taken as a change of velocity.
		/// </summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force;
		}
	}

	public class Collision {

		public readonly Collider collider;

		public Collision (Collider collider) {
			this.collider = collider;
		}

		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {

		public Collider collider;
	}

	public static class Physics {

		static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>
		/// The nearest active collider that the ray meets within distance, leaving out any that the
		/// ray starts inside; a zero direction meets nothing.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float best = float.MaxValue;
			foreach (GameObject go in Engine.objects) {
				Collider c = go.collider;
				if (c == null || !go.activeInHierarchy) continue;
				Vector3 to = go.transform.position - origin;
				if (to.sqrMagnitude <= Collider.radius * Collider.radius) continue;
				float along = Vector3.Dot(to, d);
				float side = to.sqrMagnitude - along * along;
				if (along <= 0f || side > Collider.radius * Collider.radius) continue;
				float at = along - (float)Math.Sqrt(Collider.radius * Collider.radius - side);
				if (at <= maxDistance && at < best) {
					best = at;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2) {
			IgnoreCollision(collider1, collider2, true);
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore) {
			if (ignore) {
				ignored.Add(Tuple.Create(collider1, collider2));
				ignored.Add(Tuple.Create(collider2, collider1));
			} else {
				ignored.Remove(Tuple.Create(collider1, collider2));
				ignored.Remove(Tuple.Create(collider2, collider1));
			}
		}

		public static bool GetIgnoreCollision (Collider collider1, Collider collider2) {
			return ignored.Contains(Tuple.Create(collider1, collider2));
		}
	}
}
