// Stand-in for Unity's UnityEngine.Events and UnityEngine.EventSystems (the engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>
	/// Listeners run in the order they were added.
	/// </summary>
	[Serializable]
	public class UnityEvent
	{
		internal readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				if (call != null) call();
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0>
	{
		internal readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray())
			{
				if (call != null) call(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
	}

	public class PointerEventData
	{
		/// <summary>
		/// The event system passed in is ignored here, unlike Unity, where the event data keeps it.
		/// </summary>
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}
}
