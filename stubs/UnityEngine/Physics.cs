// Stands in for the Unity engine's physics: colliders, rigidbodies, raycasts, trigger/collision and mouse-over messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	/// <summary>What one side of a collision learns about the other side.</summary>
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		// The body we hit when the collider has one, else the collider's own object.
		public GameObject gameObject { get { return transform.gameObject; } }
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	/// <summary>An oriented box in world space: centre, unit axes, half sizes.</summary>
	internal struct Box
	{
		public Vector3 c, e;
		public Vector3[] ax;

		public Bounds Aabb()
		{
			Vector3 h = Vector3.zero;
			for (int i = 0; i < 3; i++)
				for (int k = 0; k < 3; k++) h[k] += Mathf.Abs(ax[i][k]) * e[i];
			return new Bounds { center = c, extents = h };
		}

		float Radius(Vector3 l) { return Mathf.Abs(Vector3.Dot(ax[0], l)) * e.x + Mathf.Abs(Vector3.Dot(ax[1], l)) * e.y + Mathf.Abs(Vector3.Dot(ax[2], l)) * e.z; }

		/// <summary>Separating-axis test; boxes closer than tol count as touching.</summary>
		public bool Overlaps(Box o, float tol)
		{
			Vector3 d = o.c - c;
			for (int i = 0; i < 15; i++)
			{
				Vector3 l = i < 3 ? ax[i] : i < 6 ? o.ax[i - 3] : Vector3.Cross(ax[(i - 6) / 3], o.ax[(i - 6) % 3]);
				if (l.sqrMagnitude < 1e-6f) continue;
				l = l.normalized;
				if (Mathf.Abs(Vector3.Dot(d, l)) > Radius(l) + o.Radius(l) + tol) return false;
			}
			return true;
		}

		/// <summary>Slab test in the box's frame; a ray starting inside misses, one starting on a face and going in hits at 0.</summary>
		public bool Ray(Ray r, out float dist, out Vector3 normal)
		{
			float tmin = 0, tmax = float.MaxValue;
			dist = 0; normal = Vector3.zero;
			Vector3 p = r.origin - c;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				float o = Vector3.Dot(p, ax[i]), dd = Vector3.Dot(r.direction, ax[i]);
				if (Mathf.Abs(o) > e[i] - 1e-4f) inside = false;
				if (Mathf.Abs(dd) < 1e-8f) { if (Mathf.Abs(o) > e[i]) return false; continue; }
				float t1 = (-e[i] - o) / dd, t2 = (e[i] - o) / dd;
				Vector3 n = ax[i] * (dd > 0 ? -1 : 1);
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				if (t1 > tmin) { tmin = t1; normal = n; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			dist = tmin;
			return !inside && tmax > 1e-6f;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract Box WorldBox();
		public Bounds bounds { get { return WorldBox().Aabb(); } }

		/// <summary>The nearest Rigidbody on this object or up its parents.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = (Rigidbody)t.GetComponent(typeof(Rigidbody));
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal bool Live { get { return enabled && gameObject.active; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Box WorldBox()
		{
			Quaternion q = transform.rotation;
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return new Box {
				c = transform.TransformPoint(center),
				e = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)) * 0.5f,
				ax = new Vector3[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward }
			};
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		Vector3 accel, kick;

		/// <summary>Applied at the next physics step.</summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) accel += force / mass;
			else if (mode == ForceMode.Acceleration) accel += force;
			else if (mode == ForceMode.Impulse) kick += force / mass;
			else kick += force;
		}

		internal void Integrate(float dt)
		{
			if (useGravity) accel += new Vector3(0, Physics.G, 0);
			velocity += accel * dt + kick;
			accel = kick = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public static class Physics
	{
		const int IgnoreRaycastLayer = 2;
		const int DefaultRaycastLayers = ~(1 << IgnoreRaycastLayer);
		internal const float G = -9.81f;
		const float ContactTol = 0.01f;
		// The highest top a body climbs over rather than meets as a wall.
		const float StepHeight = 0.3f;

		struct Pair
		{
			public Collider a, b;
			public bool trigger;
		}
		// Overlapping pairs of the last step (key: the two colliders in the order first seen).
		static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();
		static GameObject mouseOver;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			return Raycast(new Ray(origin, direction), out hit, distance, DefaultRaycastLayers);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray, out hit, Mathf.Infinity, DefaultRaycastLayers);
		}
		/// <summary>Nearest live collider on a layer in the mask within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			hit.distance = Mathf.Infinity;
			foreach (Collider c in LiveColliders())
			{
				float d;
				Vector3 n;
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.WorldBox().Ray(ray, out d, out n)) continue;
				if (d <= distance && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, normal = n, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}

		static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
				if (c.Live) list.Add(c);
			return list;
		}

		/// <summary>One physics frame: motion, resting, walls, trigger/collision messages, mouse-over.</summary>
		public static void Step(float dt)
		{
			// A paused game (no time passing) has no physics, but the mouse still moves.
			if (dt > 0)
			{
				List<Collider> cols = LiveColliders();
				Dictionary<Collider, Rigidbody> owner = new Dictionary<Collider, Rigidbody>();
				foreach (Collider c in cols) owner[c] = c.attachedRigidbody;
				foreach (Rigidbody rb in Object.FindObjectsOfType(typeof(Rigidbody)))
					if (!rb.isKinematic) Move(rb, dt, cols, owner);
				Contacts(cols, owner);
			}
			MouseOver();
		}

		static void Move(Rigidbody rb, float dt, List<Collider> cols, Dictionary<Collider, Rigidbody> owner)
		{
			List<Collider> mine = cols.FindAll(c => owner[c] == rb && !c.isTrigger);
			List<float> before = mine.ConvertAll(c => c.bounds.min.y);
			rb.Integrate(dt);
			// Lift the body onto the highest solid top it sank into from above.
			float lift = 0;
			for (int i = 0; i < mine.Count; i++)
			{
				Box box = mine[i].WorldBox();
				Bounds b = box.Aabb();
				foreach (Collider o in cols)
				{
					if (o.isTrigger || owner[o] == rb || !box.Overlaps(o.WorldBox(), 0)) continue;
					float top = o.bounds.max.y;
					if (b.min.y < top && (before[i] >= top - ContactTol || b.center.y >= top))
						lift = Mathf.Max(lift, top - b.min.y);
				}
			}
			if (lift > 0)
			{
				rb.transform.position += new Vector3(0, lift, 0);
				if (rb.velocity.y < 0) rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
			}
			foreach (Collider m in mine) Wall(rb, m, cols, owner);
		}

		/// <summary>
		/// Pushes the body out of a static solid standing above a step, along x or z, whichever way
		/// out is shorter, and stops its motion into it.
		/// </summary>
		static void Wall(Rigidbody rb, Collider mine, List<Collider> cols, Dictionary<Collider, Rigidbody> owner)
		{
			foreach (Collider o in cols)
			{
				if (o.isTrigger || owner[o] != null || !mine.WorldBox().Overlaps(o.WorldBox(), 0)) continue;
				Bounds b = mine.bounds, w = o.bounds;
				if (w.max.y <= b.min.y + StepHeight) continue;
				float dx = b.center.x < w.center.x ? w.min.x - b.max.x : w.max.x - b.min.x;
				float dz = b.center.z < w.center.z ? w.min.z - b.max.z : w.max.z - b.min.z;
				Vector3 v = rb.velocity;
				if (Mathf.Abs(dx) < Mathf.Abs(dz))
				{
					rb.transform.position += new Vector3(dx, 0, 0);
					if (v.x * dx < 0) rb.velocity = new Vector3(0, v.y, v.z);
				}
				else
				{
					rb.transform.position += new Vector3(0, 0, dz);
					if (v.z * dz < 0) rb.velocity = new Vector3(v.x, v.y, 0);
				}
			}
		}

		/// <summary>Finds overlapping pairs and sends Enter/Stay/Exit to both sides.</summary>
		static void Contacts(List<Collider> cols, Dictionary<Collider, Rigidbody> owner)
		{
			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			List<Pair> enter = new List<Pair>(), stay = new List<Pair>(), exit = new List<Pair>();
			Box[] boxes = cols.ConvertAll(c => c.WorldBox()).ToArray();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = owner[a], rbb = owner[b];
					bool trigger = a.isTrigger || b.isTrigger;
					// Triggers need a rigidbody on one side; solid contacts a moving (non-kinematic) one.
					if (ra == rbb || (trigger ? ra == null && rbb == null : !Moving(ra) && !Moving(rbb))) continue;
					if (!boxes[i].Overlaps(boxes[j], trigger ? 0 : ContactTol)) continue;
					var key = touching.ContainsKey((b, a)) ? (b, a) : (a, b);
					now[key] = trigger;
					(touching.ContainsKey(key) ? stay : enter).Add(new Pair { a = key.Item1, b = key.Item2, trigger = trigger });
				}
			// Pairs that came apart; a side gone dead or destroyed gets no Exit.
			foreach (var kv in touching)
				if (!now.ContainsKey(kv.Key) && kv.Key.Item1 != null && kv.Key.Item2 != null && kv.Key.Item1.Live && kv.Key.Item2.Live)
					exit.Add(new Pair { a = kv.Key.Item1, b = kv.Key.Item2, trigger = kv.Value });
			touching = now;
			foreach (Pair p in exit) Send(p, "Exit", false);
			foreach (Pair p in enter) Send(p, "Enter", true);
			foreach (Pair p in stay) Send(p, "Stay", true);
		}

		static bool Moving(Rigidbody rb) { return rb != null && !rb.isKinematic; }

		static void Send(Pair p, string phase, bool touch)
		{
			if (p.trigger)
			{
				Tell(p.a, "OnTrigger" + phase, p.b);
				Tell(p.b, "OnTrigger" + phase, p.a);
				return;
			}
			Tell(p.a, "OnCollision" + phase, Hit(p.a, p.b, touch));
			Tell(p.b, "OnCollision" + phase, Hit(p.b, p.a, touch));
		}

		/// <summary>The collision as seen from self: one contact in the middle of the overlap.</summary>
		static Collision Hit(Collider self, Collider other, bool touch)
		{
			Collision c = new Collision { collider = other, contacts = new ContactPoint[0] };
			if (!touch) return c;
			Bounds a = self.bounds, b = other.bounds;
			Vector3 point = (Vector3.Max(a.min, b.min) + Vector3.Min(a.max, b.max)) * 0.5f;
			c.contacts = new ContactPoint[] { new ContactPoint { point = point, normal = (a.center - b.center).normalized } };
			return c;
		}

		/// <summary>To the collider's object, and to its rigidbody's object when that is another one.</summary>
		static void Tell(Collider self, string message, object arg)
		{
			if (self == null) return;
			GameObject go = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != go && rb.gameObject.active)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Nearest collider under the mouse through any enabled camera; Enter/Exit on change.</summary>
		static void MouseOver()
		{
			GameObject now = null;
			float best = Mathf.Infinity;
			foreach (Camera cam in Camera.Live())
			{
				RaycastHit hit;
				if (Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, cam.farClipPlane, DefaultRaycastLayers) && hit.distance < best)
				{
					best = hit.distance;
					now = hit.collider.gameObject;
				}
			}
			if (ReferenceEquals(now, mouseOver)) return;
			GameObject old = mouseOver;
			mouseOver = now;
			if (old != null) old.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			if (now != null) now.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
		}
	}
}
