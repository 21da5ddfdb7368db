// Stand-in for the engine's physics and camera (UnityEngine): plain rigid boxes enough for dice.
// Bodies fall, bounce on and slide over the static boxes below them (the table), push each other
// apart, and a body at rest on a flat top settles with one face down, as a cube on a table does.
// Rays are tested against the boxes as scaled and rotated. The camera looks straight down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		const float mass = 1;
		internal const float angularDrag = 0.05f;
		public float drag;
		public bool useGravity = true, detectCollisions = true;
		bool kinematic;
		// At rest: left alone until a push or a moving body wakes it.
		internal bool sleeping;

		// A kinematic body is moved only by the scripts; it keeps no speed of its own.
		public bool isKinematic {
			get { return kinematic; }
			set {
				kinematic = value;
				sleeping = false;
				if (value) {
					velocity = Vector3.zero;
					angularVelocity = Vector3.zero;
				}
			}
		}

		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity += force / mass;
			sleeping = false;
		}

		public void AddTorque (Vector3 torque, ForceMode mode)
		{
			angularVelocity += torque / mass;
			sleeping = false;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
	}

	public class Collider : Behaviour
	{
		public virtual bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal Vector3 halfExtents { get { return Vector3.Scale (size, transform.lossyScale) * 0.5f; } }

		public override bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			// The ray in the box's own axes, where the box spans -half..half.
			Quaternion inverse = Quaternion.Inverse (transform.rotation);
			Vector3 o = inverse * (ray.origin - transform.position), d = inverse * ray.direction, h = halfExtents;
			float near = 0, far = maxDistance;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, hh = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (dd [i]) < 1e-7f) {
					if (Math.Abs (oo [i]) > hh [i]) {
						return false;
					}
					continue;
				}
				float t1 = (-hh [i] - oo [i]) / dd [i], t2 = (hh [i] - oo [i]) / dd [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
				if (near > far) {
					return false;
				}
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			hit.collider = this;
			return true;
		}

		internal Vector3[] corners ()
		{
			Vector3 c = transform.position, h = halfExtents;
			Quaternion r = transform.rotation;
			Vector3[] result = new Vector3[8];
			for (int i = 0; i < 8; i++) {
				result [i] = c + r * new Vector3 ((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
			}
			return result;
		}

		internal void bounds (out Vector3 min, out Vector3 max)
		{
			Vector3[] c = corners ();
			min = c [0];
			max = c [0];
			foreach (Vector3 p in c) {
				min = new Vector3 (Math.Min (min.x, p.x), Math.Min (min.y, p.y), Math.Min (min.z, p.z));
				max = new Vector3 (Math.Max (max.x, p.x), Math.Max (max.y, p.y), Math.Max (max.z, p.z));
			}
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		const int substeps = 4;
		const float restitution = 0.3f, friction = 0.5f, restSpeed = 0.1f;
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			bool found = false;
			foreach (Collider c in colliders ()) {
				RaycastHit h;
				if (c.Raycast (ray, out h, float.MaxValue) && (!found || h.distance < hitInfo.distance)) {
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}

		static List<Collider> colliders ()
		{
			List<Collider> result = new List<Collider> ();
			foreach (GameObject o in Engine.sceneObjects ()) {
				Collider c = o.GetComponent<Collider> ();
				if (!ReferenceEquals (c, null) && c.enabled && o.activeInHierarchy) {
					result.Add (c);
				}
			}
			return result;
		}

		internal static void step (float dt)
		{
			List<BoxCollider> statics = new List<BoxCollider> ();
			List<Rigidbody> bodies = new List<Rigidbody> ();
			foreach (Collider c in colliders ()) {
				Rigidbody rb = c.GetComponent<Rigidbody> ();
				if (!(c is BoxCollider)) {
					continue;
				}
				if (ReferenceEquals (rb, null)) {
					statics.Add ((BoxCollider)c);
				} else if (!rb.isKinematic) {
					bodies.Add (rb);
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			List<KeyValuePair<Collider, Collider>> entered = new List<KeyValuePair<Collider, Collider>> ();
			float h = dt / substeps;
			for (int s = 0; s < substeps; s++) {
				HashSet<Rigidbody> propped = new HashSet<Rigidbody> ();
				foreach (Rigidbody b in bodies) {
					integrate (b, h);
				}
				for (int i = 0; i < bodies.Count; i++) {
					Rigidbody b = bodies [i];
					if (!b.detectCollisions) {
						continue;
					}
					BoxCollider box = b.GetComponent<BoxCollider> ();
					bool grounded = false;
					foreach (BoxCollider other in statics) {
						if (!b.sleeping && collideStatic (b, box, other, h, ref grounded)) {
							contact (box, other, now, entered);
						}
					}
					for (int j = i + 1; j < bodies.Count; j++) {
						if (bodies [j].detectCollisions && !(b.sleeping && bodies [j].sleeping) && collideBodies (b, bodies [j], propped)) {
							contact (box, bodies [j].GetComponent<BoxCollider> (), now, entered);
						}
					}
					bool slow = b.velocity.sqrMagnitude < restSpeed && b.angularVelocity.sqrMagnitude < restSpeed;
					if (!b.sleeping && slow && (grounded || propped.Contains (b))) {
						b.velocity = Vector3.zero;
						b.angularVelocity = Vector3.zero;
						b.sleeping = true;
						if (!propped.Contains (b)) {
							// On a flat top it settles flat; lying on another body it may rest tilted.
							Vector3 min, max;
							box.bounds (out min, out max);
							b.transform.rotation = flat (b.transform.rotation);
							stand (box, min.y);
						}
					}
				}
			}
			touching = now;
			foreach (KeyValuePair<Collider, Collider> pair in entered) {
				Rigidbody ra = pair.Key.GetComponent<Rigidbody> (), rb = pair.Value.GetComponent<Rigidbody> ();
				Vector3 relative = (ReferenceEquals (ra, null) ? Vector3.zero : ra.velocity) - (ReferenceEquals (rb, null) ? Vector3.zero : rb.velocity);
				Engine.send (pair.Key.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = relative, gameObject = pair.Value.gameObject });
				Engine.send (pair.Value.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = -relative, gameObject = pair.Key.gameObject });
			}
		}

		static void contact (Collider a, Collider b, HashSet<KeyValuePair<Collider, Collider>> now, List<KeyValuePair<Collider, Collider>> entered)
		{
			KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
			if (now.Add (pair) && !touching.Contains (pair)) {
				entered.Add (pair);
			}
		}

		static void integrate (Rigidbody b, float h)
		{
			if (b.sleeping) {
				return;
			}
			if (b.useGravity) {
				b.velocity += gravity * h;
			}
			b.velocity *= 1 / (1 + b.drag * h);
			b.angularVelocity *= 1 / (1 + Rigidbody.angularDrag * h);
			Transform t = b.transform;
			t.position += b.velocity * h;
			Vector3 w = b.angularVelocity;
			if (w.sqrMagnitude > 1e-8f) {
				t.rotation = Quaternion.normalize (Quaternion.AngleAxis (w.magnitude * h * Mathf.Rad2Deg, w) * t.rotation);
			}
		}

		// Pushes the body out of a static box along the shallowest side. Landing on its top bounces,
		// rubs and tips the body towards its nearest flat face.
		static bool collideStatic (Rigidbody b, BoxCollider box, BoxCollider other, float h, ref bool grounded)
		{
			Vector3 bmin, bmax, smin, smax;
			box.bounds (out bmin, out bmax);
			other.bounds (out smin, out smax);
			if (bmax.x <= smin.x || bmin.x >= smax.x || bmax.y <= smin.y || bmin.y >= smax.y || bmax.z <= smin.z || bmin.z >= smax.z) {
				return false;
			}
			float top = smax.y - bmin.y, bottom = bmax.y - smin.y;
			float left = bmax.x - smin.x, right = smax.x - bmin.x, back = bmax.z - smin.z, front = smax.z - bmin.z;
			float least = Math.Min (Math.Min (top, bottom), Math.Min (Math.Min (left, right), Math.Min (back, front)));
			Transform t = b.transform;
			Vector3 v = b.velocity;
			if (least == top) {
				t.position += new Vector3 (0, top, 0);
				if (v.y < -1) {
					// A spinning body that lands rolls off along its spin.
					Vector3 w = b.angularVelocity * (box.halfExtents.y * 0.2f);
					v += new Vector3 (w.z, 0, -w.x);
				}
				v.y = v.y < -1 ? -v.y * restitution : Math.Max (v.y, 0);
				Vector3 slide = new Vector3 (v.x, 0, v.z);
				float speed = slide.magnitude, slow = friction * -gravity.y * h;
				slide = speed > slow ? slide * ((speed - slow) / speed) : Vector3.zero;
				v = new Vector3 (slide.x, v.y, slide.z) * (1 - 2 * h);
				b.angularVelocity *= 1 - 4 * h;
				t.rotation = Quaternion.Slerp (t.rotation, flat (t.rotation), 6 * h);
				if (v.y <= 0) {
					// Not bouncing: it stays on the top while it tips.
					stand (box, smax.y);
				}
				grounded = true;
			} else if (least == bottom) {
				t.position -= new Vector3 (0, bottom, 0);
				v.y = -Math.Abs (v.y) * restitution;
			} else if (least == left || least == right) {
				t.position += new Vector3 (least == left ? -left : right, 0, 0);
				v.x = (least == left ? -Math.Abs (v.x) : Math.Abs (v.x)) * restitution;
			} else {
				t.position += new Vector3 (0, 0, least == back ? -back : front);
				v.z = (least == back ? -Math.Abs (v.z) : Math.Abs (v.z)) * restitution;
			}
			b.velocity = v;
			return true;
		}

		// Moves the body up or down so that its lowest corner is at height y.
		static void stand (BoxCollider box, float y)
		{
			Vector3 min, max;
			box.bounds (out min, out max);
			box.transform.position += new Vector3 (0, y - min.y, 0);
		}

		// Two bodies as balls of their half size: pushed apart, their closing speed exchanged; the
		// upper one of a pair stacked more than sideways is propped on the lower.
		static bool collideBodies (Rigidbody a, Rigidbody b, HashSet<Rigidbody> propped)
		{
			BoxCollider ba = a.GetComponent<BoxCollider> (), bb = b.GetComponent<BoxCollider> ();
			Vector3 amin, amax, bmin, bmax;
			ba.bounds (out amin, out amax);
			bb.bounds (out bmin, out bmax);
			Vector3 d = bb.transform.position - ba.transform.position;
			bool aOnB = d.y < 0 && ba.transform.position.y > bmax.y, bOnA = d.y > 0 && bb.transform.position.y > amax.y;
			if ((aOnB || bOnA) && amin.x < bmax.x && bmin.x < amax.x && amin.z < bmax.z && bmin.z < amax.z) {
				// Touching the top of a body at rest, it stays on that top as it lies, rubbed still.
				Rigidbody upper = aOnB ? a : b, lower = aOnB ? b : a;
				if (lower.velocity.sqrMagnitude >= restSpeed || (aOnB ? amin.y : bmin.y) > (aOnB ? bmax.y : amax.y) + 0.01f) {
					return false;
				}
				stand (upper.GetComponent<BoxCollider> (), aOnB ? bmax.y : amax.y);
				Vector3 v = upper.velocity * 0.9f;
				upper.velocity = new Vector3 (v.x, v.y < -1 ? -v.y * restitution : Math.Max (v.y, 0), v.z);
				upper.angularVelocity *= 0.9f;
				propped.Add (upper);
				return true;
			}
			Vector3 ha = ba.halfExtents, hb = bb.halfExtents;
			float reach = (ha.x + ha.y + ha.z) / 3 + (hb.x + hb.y + hb.z) / 3;
			float dist = d.magnitude;
			if (dist >= reach) {
				return false;
			}
			// Bodies on the same spot part along a direction that their turns give.
			Vector3 n = dist > 1e-4f ? d / dist : (b.transform.rotation * Vector3.up - a.transform.rotation * Vector3.up).normalized;
			float closing = Vector3.Dot (b.velocity - a.velocity, n);
			if (closing < -1) {
				a.sleeping = b.sleeping = false;
			}
			// A body at rest is not pushed by one that only leans on it.
			float share = a.sleeping ? 0 : (b.sleeping ? 1 : 0.5f);
			a.transform.position -= n * ((reach - dist) * share);
			b.transform.position += n * ((reach - dist) * (1 - share));
			if (closing < 0 && !a.sleeping && !b.sleeping) {
				Vector3 impulse = n * (-(1 + restitution) * closing / 2);
				a.velocity -= impulse;
				b.velocity += impulse;
			}
			return true;
		}

		// The nearest rotation with one of the box's axes pointing straight up or down.
		static Quaternion flat (Quaternion r)
		{
			Vector3[] axes = { new Vector3 (1, 0, 0), new Vector3 (0, 1, 0), new Vector3 (0, 0, 1) };
			Vector3 best = Vector3.up;
			float bestDot = -1;
			foreach (Vector3 axis in axes) {
				Vector3 world = r * axis;
				if (Math.Abs (world.y) > bestDot) {
					bestDot = Math.Abs (world.y);
					best = world;
				}
			}
			Vector3 target = best.y >= 0 ? Vector3.up : -Vector3.up;
			return Quaternion.FromToRotation (best, target) * r;
		}
	}

	// Looks straight down (-y) over Screen.width x Screen.height; orthographicSize is half the
	// screen height in world units. Screen x follows world x, screen y follows world z.
	public class Camera : Behaviour
	{
		const float orthographicSize = 60;

		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}

		float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Ray ScreenPointToRay (Vector3 screen)
		{
			Vector3 p = ScreenToWorldPoint (new Vector3 (screen.x, screen.y, 0));
			return new Ray (p, -Vector3.up);
		}

		public Vector3 WorldToScreenPoint (Vector3 world)
		{
			Vector3 c = transform.position;
			return new Vector3 ((world.x - c.x) * pixelsPerUnit + Screen.width / 2f, (world.z - c.z) * pixelsPerUnit + Screen.height / 2f, c.y - world.y);
		}

		public Vector3 ScreenToWorldPoint (Vector3 screen)
		{
			Vector3 c = transform.position;
			return new Vector3 ((screen.x - Screen.width / 2f) / pixelsPerUnit + c.x, c.y - screen.z, (screen.y - Screen.height / 2f) / pixelsPerUnit + c.z);
		}
	}
}
