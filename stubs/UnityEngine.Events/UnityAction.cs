// Stand-in for UnityEngine.Events.UnityAction (Unity is not available here).
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
