using UnityEngine;

namespace Zensator
{
	/// <summary>
	/// A scene is a GameObject under the scene manager; JSceneManager.ChangeScene activates one
	/// at a time.
	/// </summary>
	public class JScene : MonoBehaviour
	{
		public virtual void OnEnable()
		{
		}

		public virtual void OnDisable()
		{
		}
	}
}
