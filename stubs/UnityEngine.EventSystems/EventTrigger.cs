// Stand-in for UnityEngine.EventSystems.EventTrigger (Unity is not available here): UnityHost.Click
// sends it the pointer events.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerEnter;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers { get; } = new List<Entry>();
	}
}
