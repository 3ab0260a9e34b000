/*
 * Gives subclasses shortcuts to the DaRoot singleton, its scenes and the main-game window. It also
 * offers a helper that runs a callback after a delay in scaled seconds; the helper's coroutine
 * stops if this GameObject is deactivated.
 */
using System.Collections;
using UnityEngine;

namespace Zensator.DreamMonsterArrest
{
	public class DaBaseObject : MonoBehaviour
	{
		public DaRoot Root { get { return DaRoot.Instance; } }
		public DaScene_Lobby Scene_Lobby { get { return Root.Scene_Lobby; } }
		public DaScene_MainGame Scene_MainGame { get { return Root.Scene_MainGame; } }
		public DaWindow_MainGame Window_MainGame { get { return Scene_MainGame.Setting.Window_MainGame; } }


		public void DelayRun(float delay, System.Action callback)
		{
			StartCoroutine(coroutine_delay(delay, callback));
		}

		private IEnumerator coroutine_delay(float delay, System.Action callback)
		{
			yield return new WaitForSeconds(delay);
			callback.Invoke();
		}
	}
}
