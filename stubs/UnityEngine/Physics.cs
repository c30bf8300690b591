// Stand-in for Unity's colliders, rigidbodies, layers and physics queries (the engine is not available here).
// Bodies are not simulated: overlaps of collider bounds send the trigger and collision messages.
using System;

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

		public bool Intersects(Bounds other)
		{
			return min.x <= other.max.x && max.x >= other.min.x
				&& min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { throw new NotImplementedException(); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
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
		public void AddForce(Vector3 force) { throw new NotImplementedException(); }
	}

	public class Collision
	{
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

		/// <summary>
		/// -1 for a name the host did not set.
		/// </summary>
		public static int NameToLayer(string layerName) { throw new NotImplementedException(); }
	}

	public static class Physics
	{
		public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance, int layerMask)
		{
			throw new NotImplementedException();
		}
	}
}
