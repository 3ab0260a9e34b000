// Stand-in for UnityEngine.Component (Unity is not available here).
namespace UnityEngine
{
	public class Component : Object
	{
		GameObject _gameObject;

		public GameObject gameObject
		{
			get { return _gameObject; }
			// Name copied once; Unity's component name tracks its object's.
			internal set { _gameObject = value; name = value.name; }
		}

		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}
}
