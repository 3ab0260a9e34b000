// Stand-in for UnityEngine.Events.UnityEvent<T0> (Unity is not available here).
namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		UnityAction<T0> _listeners;

		public void AddListener(UnityAction<T0> call)
		{
			_listeners += call;
		}

		public void Invoke(T0 arg0)
		{
			_listeners?.Invoke(arg0);
		}
	}
}
