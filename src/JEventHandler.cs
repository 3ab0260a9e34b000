using System;
using System.Collections.Generic;

namespace Zensator
{
	public static class JEventHandler
	{
		static readonly Dictionary<string, Action> _events = new Dictionary<string, Action>();

		/// <summary>
		/// Keeps the handler under its name; a later registration replaces it.
		/// </summary>
		public static void RegisterEvent(string eventName, Action handler)
		{
			_events[eventName] = handler;
		}
	}
}
