// Stand-in for Unity's UnityEngine.GameObject (the engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept, isPrefab, dying;
		Transform objectTransform;
		int layerIndex;

		/// <summary>
		/// A plain field, so any string can be set and compared here, unlike Unity, where setting
		/// or comparing a tag that is not in the project's tag list gives an error.
		/// </summary>
		public string tag = "Untagged";

		public int layer
		{
			get { return layerIndex; }
			set
			{
				if (value < 0 || value > 31) Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
				else layerIndex = value;
			}
		}

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			StandIn.objects.Add(this);
		}

		public Transform transform { get { return objectTransform; } internal set { objectTransform = value; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// False for an object under a registered prefab (an asset).
		/// </summary>
		public bool activeInHierarchy
		{
			get
			{
				if (isDestroyed) return false;
				for (Transform t = objectTransform; ; t = t.parentTransform)
				{
					if (!t.attachedObject.active) return false;
					if (t.parentTransform is null) return !t.attachedObject.isPrefab;
				}
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			StandIn.ActiveChanged(this, was);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(objectTransform is RectTransform)) ReplaceTransform(new RectTransform());
				return objectTransform;
			}
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
			}
			Component c = Attach((Component)Activator.CreateInstance(componentType, true));
			if (c is MonoBehaviour && activeInHierarchy) StandIn.Wake((MonoBehaviour)c);
			return c;
		}

		internal Component Attach(Component c)
		{
			c.attachedObject = this;
			c.id = ++StandIn.lastId;
			components.Add(c);
			if (c is MonoBehaviour) StandIn.behaviours.Add((MonoBehaviour)c);
			else if (c is Collider) StandIn.colliders.Add((Collider)c);
			else if (c is Transform) objectTransform = (Transform)c;
			return c;
		}

		/// <summary>
		/// Puts t in place of the object's Transform, keeping its pose, parent and children.
		/// </summary>
		internal void ReplaceTransform(Transform t)
		{
			Transform old = objectTransform;
			t.localPosition = old.localPosition;
			t.localRotation = old.localRotation;
			t.localScale = old.localScale;
			t.parentTransform = old.parentTransform;
			if (t.parentTransform is object) t.parentTransform.children[old.GetSiblingIndex()] = t;
			t.children.AddRange(old.children);
			foreach (Transform child in t.children) child.parentTransform = t;
			t.attachedObject = this;
			components[components.IndexOf(old)] = t;
			objectTransform = t;
			old.isDestroyed = true;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (!c.isDestroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (!c.isDestroyed && c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		/// <summary>
		/// Depth first over this object and its active children.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in objectTransform.children)
			{
				if (!child.attachedObject.active) continue;
				found = child.attachedObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}
}
