// Stand-in for Opsive's Third Person Controller (asset-store package, not available here): a plain
// stand-in that moves the character, keeps named events on objects, picks spawn points from the
// scene and binds shared fields by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class Respawner : Photon.MonoBehaviour
	{
		protected GameObject m_GameObject;
		protected object m_RespawnEvent;

		protected virtual void Awake() { m_GameObject = gameObject; }

		public virtual void Spawn()
		{
			Transform spawn = SpawnSelection.GetSpawnLocation();
			transform.position = spawn.position;
			transform.rotation = spawn.rotation;
			EventHandler.ExecuteEvent(m_GameObject, "OnRespawn");
		}
	}

	public class RigidbodyCharacterController : MonoBehaviour
	{
		/// <summary>
		/// Read through the SharedProperty fields m_Recoil and m_TargetLookRay (PhotonMonitor).
		/// </summary>
		public float Recoil;

		public Ray TargetLookRay { get { return new Ray(transform.position, transform.forward); } }

		public void SetPosition(Vector3 position)
		{
			transform.position = position;
			Rigidbody body = GetComponent<Rigidbody>();
			if (body != null) body.velocity = Vector3.zero;
		}

		public void SetRotation(Quaternion rotation) { transform.rotation = rotation; }
	}

	public class ControllerHandler : MonoBehaviour
	{
	}

	public class ShootableWeapon : MonoBehaviour
	{
		public Vector3 FireDirection() { return transform.forward; }
	}

	/// <summary>
	/// A spawn point in the scene; the active ones are chosen from at random.
	/// </summary>
	public class SpawnSelection : MonoBehaviour
	{
		static readonly List<SpawnSelection> active = new List<SpawnSelection>();

		static SpawnSelection() { StandIn.OnReset += active.Clear; }

		void OnEnable() { active.Add(this); }

		void OnDisable() { active.Remove(this); }

		public static Transform GetSpawnLocation()
		{
			return active.Count == 0 ? null : active[UnityEngine.Random.Range(0, active.Count)].transform;
		}
	}

	/// <summary>
	/// Named events kept per object.
	/// </summary>
	public static class EventHandler
	{
		static readonly Dictionary<object, Dictionary<string, Action>> events = new Dictionary<object, Dictionary<string, Action>>();

		static EventHandler() { StandIn.OnReset += events.Clear; }

		public static void RegisterEvent(object obj, string eventName, Action handler)
		{
			Dictionary<string, Action> named;
			if (!events.TryGetValue(obj, out named)) events[obj] = named = new Dictionary<string, Action>();
			Action current;
			named.TryGetValue(eventName, out current);
			named[eventName] = current + handler;
		}

		public static void UnregisterEvent(object obj, string eventName, Action handler)
		{
			Dictionary<string, Action> named;
			if (events.TryGetValue(obj, out named) && named.ContainsKey(eventName)) named[eventName] -= handler;
		}

		public static void ExecuteEvent(object obj, string eventName)
		{
			Dictionary<string, Action> named;
			Action handler;
			if (events.TryGetValue(obj, out named) && named.TryGetValue(eventName, out handler) && handler != null) handler();
		}
	}

	public class SharedProperty<T>
	{
		readonly Func<object> read;

		internal SharedProperty(Func<object> read) { this.read = read; }

		public T Get() { return (T)read(); }
	}

	public static class SharedManager
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// Nothing to record: InitializeSharedFields looks the sources up on the object's components.
		/// </summary>
		public static void Register(object obj) { }

		/// <summary>
		/// Binds each SharedProperty field m_X of obj to a property or field X (or m_X) of a component on the object.
		/// </summary>
		public static void InitializeSharedFields(GameObject sharedGameObject, object obj)
		{
			foreach (FieldInfo field in obj.GetType().GetFields(Members))
			{
				if (!field.FieldType.IsGenericType || field.FieldType.GetGenericTypeDefinition() != typeof(SharedProperty<>) || !field.Name.StartsWith("m_")) continue;
				string name = field.Name.Substring(2);
				foreach (Component c in sharedGameObject.GetComponents<Component>())
				{
					PropertyInfo property = c.GetType().GetProperty(name, Members);
					FieldInfo source = c.GetType().GetField(name, Members) ?? c.GetType().GetField(field.Name, Members);
					Func<object> read = property != null && property.CanRead ? () => property.GetValue(c) : source != null ? () => source.GetValue(c) : (Func<object>)null;
					if (read == null) continue;
					field.SetValue(obj, Activator.CreateInstance(field.FieldType, Members, null, new object[] { read }, null));
					break;
				}
			}
		}
	}
}

namespace Opsive.ThirdPersonController.Abilities
{
	public class Die : MonoBehaviour
	{
		/// <summary>
		/// Puts the character in its dead state: "OnDeath" runs on the object and its ControllerHandler stops.
		/// </summary>
		public void InitialDeath()
		{
			EventHandler.ExecuteEvent(gameObject, "OnDeath");
			ControllerHandler handler = GetComponent<ControllerHandler>();
			if (handler != null) handler.enabled = false;
		}
	}
}
