/*
 * Base of the windows: empty Unity callbacks to override, and Close, which only deactivates the
 * GameObject.
 */
using UnityEngine;

namespace Zensator
{
	public class JWindow_base : MonoBehaviour
	{
		public static string GuiPath;

		public virtual void Awake()
		{
		}

		public virtual void OnEnable()
		{
		}

		public virtual void OnDisable()
		{
		}

		/// <summary>
		/// Hides the window.
		/// </summary>
		public void Close()
		{
			gameObject.SetActive(false);
		}
	}
}
