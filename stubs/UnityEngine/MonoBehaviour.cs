// Stand-in for UnityEngine.MonoBehaviour (Unity is not available here): the messages Awake,
// OnEnable, Start, Update and OnDisable are called by UnityHost; coroutines run on its frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool _awoken;
		internal bool _enabledCalled;
		internal bool _started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
				return null;
			}

			return UnityHost.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			UnityHost.StopCoroutines(this);
		}
	}
}
