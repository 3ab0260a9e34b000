// Stand-in for UnityEngine.EventSystems.EventTriggerType (Unity is not available here).
namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter,
		PointerExit,
		PointerDown,
		PointerUp,
	}
}
