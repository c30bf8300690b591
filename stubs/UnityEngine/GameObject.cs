// Stand-in for Unity's UnityEngine.GameObject (the engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		Transform objectTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			throw new NotImplementedException();
		}

		public Transform transform { get { return objectTransform; } internal set { objectTransform = value; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { throw new NotImplementedException(); } }

		public void SetActive(bool value) { throw new NotImplementedException(); }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType) { throw new NotImplementedException(); }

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

		public T GetComponentInChildren<T>() { throw new NotImplementedException(); }
	}
}
