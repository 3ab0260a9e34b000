// Stand-in for UnityEngine.Debug (Unity is not available here): the console is the log.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("[Error] " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("[Exception] " + exception);
		}
	}
}
