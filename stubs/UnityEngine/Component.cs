// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (the engine is not available here).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject attachedObject;

		public GameObject gameObject { get { return attachedObject; } }

		public Transform transform { get { return attachedObject.transform; } }

		public override string name
		{
			get { return attachedObject.name; }
			set { attachedObject.name = value; }
		}

		public string tag
		{
			get { return attachedObject.tag; }
			set { attachedObject.tag = value; }
		}

		public bool CompareTag(string tag) { return attachedObject.CompareTag(tag); }

		public T GetComponent<T>() { return attachedObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return attachedObject.GetComponent(type); }

		public T GetComponentInChildren<T>() { return attachedObject.GetComponentInChildren<T>(); }

		public T[] GetComponents<T>() { return attachedObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { throw new NotImplementedException(); }
		}

		public bool isActiveAndEnabled { get { return isEnabled && attachedObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { throw new NotImplementedException(); }
		public Coroutine StartCoroutine(string methodName) { throw new NotImplementedException(); }
		public void StopCoroutine(string methodName) { throw new NotImplementedException(); }
		public void StopCoroutine(IEnumerator routine) { throw new NotImplementedException(); }
		public void StopAllCoroutines() { throw new NotImplementedException(); }
		public void Invoke(string methodName, float time) { throw new NotImplementedException(); }
		public void CancelInvoke() { throw new NotImplementedException(); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
