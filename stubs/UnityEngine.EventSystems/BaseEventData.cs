// Stand-in for UnityEngine.EventSystems.BaseEventData (Unity is not available here).
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}
}
