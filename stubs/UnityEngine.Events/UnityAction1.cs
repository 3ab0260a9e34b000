// Stand-in for UnityEngine.Events.UnityAction<T0> (Unity is not available here).
namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);
}
