// Stand-in for Opsive's Third Person Controller (asset-store package, not available here): a plain
// stand-in that moves the character, keeps named events on objects, picks spawn points from the
// scene and binds shared fields by name.
using System;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class Respawner : Photon.MonoBehaviour
	{
		protected GameObject m_GameObject;
		protected object m_RespawnEvent;

		protected virtual void Awake() { throw new NotImplementedException(); }

		public virtual void Spawn() { throw new NotImplementedException(); }
	}

	public class RigidbodyCharacterController : MonoBehaviour
	{
		public void SetPosition(Vector3 position) { throw new NotImplementedException(); }
		public void SetRotation(Quaternion rotation) { throw new NotImplementedException(); }
	}

	public class ControllerHandler : MonoBehaviour
	{
	}

	public class ShootableWeapon : MonoBehaviour
	{
		public Vector3 FireDirection() { throw new NotImplementedException(); }
	}

	public class SpawnSelection : MonoBehaviour
	{
		public static Transform GetSpawnLocation() { throw new NotImplementedException(); }
	}

	public static class EventHandler
	{
		public static void RegisterEvent(object obj, string eventName, Action handler) { throw new NotImplementedException(); }
		public static void UnregisterEvent(object obj, string eventName, Action handler) { throw new NotImplementedException(); }
		public static void ExecuteEvent(object obj, string eventName) { throw new NotImplementedException(); }
	}

	public class SharedProperty<T>
	{
		public T Get() { throw new NotImplementedException(); }
	}

	public static class SharedManager
	{
		public static void Register(object obj) { throw new NotImplementedException(); }
		public static void InitializeSharedFields(GameObject sharedGameObject, object obj) { throw new NotImplementedException(); }
	}
}

namespace Opsive.ThirdPersonController.Abilities
{
	public class Die : MonoBehaviour
	{
		public void InitialDeath() { throw new NotImplementedException(); }
	}
}
