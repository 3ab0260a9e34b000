// Stand-in for UnityEngine.Events.UnityEvent (Unity is not available here).
namespace UnityEngine.Events
{
	public class UnityEvent
	{
		UnityAction _listeners;

		public void AddListener(UnityAction call)
		{
			_listeners += call;
		}

		public void Invoke()
		{
			_listeners?.Invoke();
		}
	}
}
