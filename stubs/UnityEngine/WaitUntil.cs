// Stand-in for UnityEngine.WaitUntil (Unity is not available here): the predicate is checked on
// each frame after the one that yielded it.
using System;

namespace UnityEngine
{
	public sealed class WaitUntil : YieldInstruction
	{
		public WaitUntil(Func<bool> predicate)
		{
			Predicate = predicate;
		}

		internal Func<bool> Predicate { get; }
	}
}
