/*
 * Runs an action once after a delay in seconds, through a coroutine on the one JScheduler object.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Zensator
{
	public class JScheduler : JSingleton<JScheduler>
	{
		public void Schedule(float delay, Action action)
		{
			StartCoroutine(schedule(delay, action));
		}

		IEnumerator schedule(float delay, Action action)
		{
			yield return new WaitForSeconds(delay);
			action();
		}
	}
}
