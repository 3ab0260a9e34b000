// Stand-in for UnityEngine.Coroutine (Unity is not available here): a stack of enumerators that
// UnityHost steps each frame until it ends or its owner stops it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour _owner;
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		Func<bool> _canResume = () => true;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_stack.Push(routine);
		}

		internal bool Finished { get; set; }

		internal bool CanResume => _canResume();

		internal void Step()
		{
			while (!Finished)
			{
				IEnumerator top = _stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
					Finished = true;
					return;
				}

				if (!moved)
				{
					_stack.Pop();
					Finished = _stack.Count == 0;
					continue;
				}

				switch (top.Current)
				{
					case IEnumerator nested:
						_stack.Push(nested);
						continue;
					case WaitForSeconds wait:
						double resumeAt = Time.timeAsDouble + wait.Seconds;
						_canResume = () => Time.timeAsDouble >= resumeAt - 1e-6;
						return;
					case WaitUntil until:
						_canResume = until.Predicate;
						return;
					case Coroutine other:
						_canResume = () => other.Finished;
						return;
					// A yielded AsyncOperation resumes next frame here, not once done as in Unity.
					default:
						_canResume = () => true;
						return;
				}
			}
		}
	}
}
