// Stand-in for Unity's colliders, rigidbodies, layers and physics queries (the engine is not available here).
// Bodies are not simulated: overlaps of collider bounds send the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>
		/// A world axis-aligned box around the transformed center (a small box for a wheel).
		/// </summary>
		public virtual Bounds bounds { get { return Box(Vector3.zero, Vector3.one * 0.1f); } }

		internal Bounds Box(Vector3 center, Vector3 size)
		{
			Vector3 s = transform.lossyScale;
			// The size is scaled but not grown for rotation, unlike Unity, whose bounds enclose
			// the rotated collider; a box turned 45 degrees about Y keeps its unrotated width
			// here.
			return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
		}

		internal bool counted { get { return enabled && !isDestroyed && attachedObject.activeInHierarchy; } }

		/// <summary>
		/// The Rigidbody on the object or its nearest parent.
		/// </summary>
		internal Rigidbody body
		{
			get
			{
				for (Transform t = transform; t is object; t = t.parentTransform)
				{
					Rigidbody r = t.attachedObject.GetComponent<Rigidbody>();
					if (r is object) return r;
				}
				return null;
			}
		}

		internal Transform bodyTransform
		{
			get
			{
				Rigidbody r = body;
				return r is null ? transform : r.transform;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds { get { return Box(center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		/// <summary>
		/// Each axis scales the sphere separately, so a scale of (2, 1, 1) gives a box twice as
		/// wide as tall; Unity scales the radius by the largest axis.
		/// </summary>
		public override Bounds bounds { get { return Box(center, Vector3.one * (2f * radius)); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;

		public override Bounds bounds { get { return Box(center, new Vector3(2f * radius, height, 2f * radius)); } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;

		public override Bounds bounds { get { return Box(center, new Vector3(2f * radius, height, 2f * radius)); } }
	}

	public class WheelCollider : Collider
	{
		public float suspensionDistance = 0.3f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public bool isKinematic;
		public float mass = 1f;

		/// <summary>
		/// A force changes the velocity at once (an impulse over one fixed step).
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
	}

	public class Collision
	{
		public Collider collider;

		public Transform transform { get { return collider.bodyTransform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.bodyTransform; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

		/// <summary>
		/// -1 for a name the host did not set.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			return StandIn.layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	public static class Physics
	{
		internal static Dictionary<long, (Collider a, Collider b, bool trigger)> contacts = new Dictionary<long, (Collider, Collider, bool)>();

		/// <summary>
		/// One hit per collider in the mask whose position lies in the box swept from center along direction.
		/// </summary>
		public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance, int layerMask)
		{
			Quaternion inverse = Quaternion.Inverse(orientation);
			Vector3 dir = inverse * direction.normalized;
			float[] v = { dir.x, dir.y, dir.z }, h = { halfExtents.x, halfExtents.y, halfExtents.z };
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in StandIn.colliders)
			{
				if (!c.counted || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Only the collider's transform position is tested, as a point, unlike Unity,
				// which sweeps against the collider's shape; hits carry no point, normal or
				// distance.
				Vector3 d = inverse * (c.transform.position - center);
				float[] p = { d.x, d.y, d.z };
				float from = 0f, to = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(v[i]) < 1E-06f)
					{
						if (Math.Abs(p[i]) > h[i]) to = -1f;
						continue;
					}
					float t1 = (p[i] - h[i]) / v[i], t2 = (p[i] + h[i]) / v[i];
					from = Math.Max(from, Math.Min(t1, t2));
					to = Math.Min(to, Math.Max(t1, t2));
				}
				if (from <= to) hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}

		/// <summary>
		/// The fixed step: overlapping bounds of colliders on different roots send the trigger and collision messages
		/// (wheel colliders send none, as Unity's).
		/// </summary>
		internal static void Step()
		{
			List<Collider> live = StandIn.colliders.FindAll(c => c.counted && !(c is WheelCollider));
			int n = live.Count;
			Vector3[] lo = new Vector3[n], hi = new Vector3[n];
			Transform[] root = new Transform[n];
			int[] order = new int[n];
			for (int i = 0; i < n; i++)
			{
				Bounds box = live[i].bounds;
				lo[i] = box.min;
				hi[i] = box.max;
				root[i] = live[i].transform.root;
				order[i] = i;
			}
			Array.Sort(order, (i, j) => lo[i].x.CompareTo(lo[j].x));
			var now = new Dictionary<long, (Collider a, Collider b, bool trigger)>();
			for (int oi = 0; oi < n; oi++)
			{
				for (int oj = oi + 1; oj < n && lo[order[oj]].x <= hi[order[oi]].x; oj++)
				{
					int i = Math.Min(order[oi], order[oj]), j = Math.Max(order[oi], order[oj]);
					Collider a = live[i], b = live[j];
					bool trigger = a.isTrigger || b.isTrigger;
					// A trigger pair needs no Rigidbody here, and a non-trigger pair needs any
					// body, kinematic or not; Unity needs a Rigidbody for triggers and a
					// non-kinematic one for collisions.
					if (ReferenceEquals(root[i], root[j]) || lo[i].y > hi[j].y || lo[j].y > hi[i].y || lo[i].z > hi[j].z || lo[j].z > hi[i].z
						|| !trigger && a.body is null && b.body is null) continue;
					now[((long)a.id << 32) | (uint)b.id] = (a, b, trigger);
				}
			}
			var old = contacts;
			contacts = now;
			// Non-trigger pairs get only OnCollisionEnter; the OnCollisionStay and OnCollisionExit
			// messages that Unity sends never come from here.
			foreach (var pair in now)
			{
				bool known = old.ContainsKey(pair.Key);
				if (pair.Value.trigger) Both(pair.Value.a, pair.Value.b, known ? "OnTriggerStay" : "OnTriggerEnter");
				else if (!known)
				{
					Send(pair.Value.a, "OnCollisionEnter", new Collision { collider = pair.Value.b });
					Send(pair.Value.b, "OnCollisionEnter", new Collision { collider = pair.Value.a });
				}
			}
			foreach (var pair in old)
			{
				if (pair.Value.trigger && !now.ContainsKey(pair.Key) && pair.Value.a.counted && pair.Value.b.counted) Both(pair.Value.a, pair.Value.b, "OnTriggerExit");
			}
		}

		static void Both(Collider a, Collider b, string message)
		{
			Send(a, message, b);
			Send(b, message, a);
		}

		/// <summary>
		/// To the behaviours of the collider's object and of its Rigidbody's object.
		/// </summary>
		static void Send(Collider self, string message, object argument)
		{
			GameObject g = self.gameObject, bodyObject = self.bodyTransform.gameObject;
			Deliver(g, message, argument);
			if (!ReferenceEquals(g, bodyObject)) Deliver(bodyObject, message, argument);
		}

		static void Deliver(GameObject g, string message, object argument)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour && !c.isDestroyed) StandIn.Send((MonoBehaviour)c, message, argument);
			}
		}
	}
}
