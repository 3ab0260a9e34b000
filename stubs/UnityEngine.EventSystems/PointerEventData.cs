// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity is not available here).
namespace UnityEngine.EventSystems
{
	public class PointerEventData : BaseEventData
	{
	}
}
