using UnityEngine;

namespace Zensator
{
	/// <summary>
	/// The one in the scene, or one made on first use.
	/// </summary>
	public class JSingleton<T> : MonoBehaviour where T : JSingleton<T>, new()
	{
		static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return _instance;
			}
		}

		public virtual void Awake()
		{
			_instance = (T)this;
		}
	}
}
