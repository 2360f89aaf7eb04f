// Stands in for the Unity engine's event system: EventTrigger hands a pointer event that the host
// sends to the entries registered for that type.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerDown,
		PointerUp,
		Drag,
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		/// <summary>How far the pointer moved since the last event.</summary>
		public Vector2 delta;
	}

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers;

		/// <summary>Hands the event to every entry registered for its type.</summary>
		public void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers ?? new List<Entry>())
				if (entry.eventID == id)
					entry.callback.Invoke(eventData);
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}
