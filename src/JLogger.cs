/*
 * Logs through Debug.Log; the params overload formats the text with string.Format first.
 */
using UnityEngine;

namespace Zensator
{
	public static class JLogger
	{
		public static void Write(string text)
		{
			Debug.Log(text);
		}

		public static void Write(string format, params object[] args)
		{
			Debug.Log(string.Format(format, args));
		}
	}
}
