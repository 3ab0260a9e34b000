using System;
using System.Collections;
using UnityEngine;

namespace Zensator
{
	public class JWindowManager : JSingleton<JWindowManager>
	{
		bool _fading;

		/// <summary>
		/// Fades out, runs the action and fades in; a call made while a fade runs runs its action at
		/// once.
		/// </summary>
		public void FadeOutIn(float duration, Action action)
		{
			if (_fading)
			{
				action();
				return;
			}

			StartCoroutine(fadeOutIn(duration, action));
		}

		IEnumerator fadeOutIn(float duration, Action action)
		{
			_fading = true;
			yield return new WaitForSeconds(duration / 2);

			try
			{
				action();
			}
			finally
			{
				_fading = false;
			}
			yield return new WaitForSeconds(duration / 2);
		}
	}
}
