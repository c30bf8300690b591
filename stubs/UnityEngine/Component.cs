// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (the engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject attachedObject;
		internal int id;
		internal bool awoken, started, live;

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

		public T[] GetComponents<T>() { return attachedObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b is null || !attachedObject.activeInHierarchy) return;
				if (value) StandIn.Wake(b);
				else if (live)
				{
					live = false;
					StandIn.Send(b, "OnDisable");
				}
			}
		}

	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs at once up to the first yield; refused (null) while the object is inactive.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Inactive() ? null : Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName) { return Inactive() ? null : Begin(StandIn.Call(this, methodName) as IEnumerator, methodName); }

		public void StopCoroutine(string methodName) { StandIn.StopRoutines(this, methodName); }
		public void StopAllCoroutines() { StandIn.StopRoutines(this, null); }
		public void Invoke(string methodName, float time) { StandIn.invokes.Add((this, methodName, Time.now + time)); }

		bool Inactive()
		{
			if (gameObject.activeInHierarchy) return false;
			Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
			return true;
		}

		internal Coroutine Begin(IEnumerator routine, string methodName)
		{
			// A null routine gives null here, unlike Unity, which throws a NullReferenceException
			// when StartCoroutine(IEnumerator) gets null.
			if (routine == null) return null;
			Coroutine c = new Coroutine { owner = this, routine = routine, name = methodName };
			StandIn.routines.Add(c);
			c.Resume();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction
	{
	}

	/// <summary>
	/// A running coroutine: what it waits for and who waits for it.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal const int NextFrame = 0, Seconds = 1, EndOfFrame = 2, Child = 3;
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal int kind, frame;
		internal double until;
		internal bool done, stopped;
		List<Coroutine> waiters;

		internal void Resume()
		{
			while (!stopped)
			{
				bool more;
				try
				{
					more = routine.MoveNext();
				}
				catch (Exception e)
				{
					StandIn.LogException(e);
					more = false;
				}
				if (stopped) return;
				if (!more)
				{
					done = true;
					if (waiters != null)
					{
						foreach (Coroutine w in waiters)
						{
							if (!w.stopped && !w.owner.isDestroyed) w.Resume();
						}
					}
					return;
				}
				object current = routine.Current;
				frame = Time.frame;
				kind = NextFrame;
				if (current is WaitForSeconds)
				{
					kind = Seconds;
					until = Time.now + ((WaitForSeconds)current).seconds;
				}
				else if (current is WaitForEndOfFrame)
				{
					kind = EndOfFrame;
					if (!StandIn.inFrame || StandIn.pastEndOfFrame) frame++;
				}
				else if (current is Coroutine || current is IEnumerator)
				{
					Coroutine child = current as Coroutine ?? owner.Begin((IEnumerator)current, null);
					if (child.done) continue;
					kind = Child;
					if (child.waiters == null) child.waiters = new List<Coroutine>();
					child.waiters.Add(this);
				}
				return;
			}
		}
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
