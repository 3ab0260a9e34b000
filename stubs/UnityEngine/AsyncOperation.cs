// Stand-in for UnityEngine.AsyncOperation (Unity is not available here): done when its task ends.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		Action<AsyncOperation> _completed;

		internal AsyncOperation(Task work)
		{
			work.ContinueWith(_ =>
			{
				isDone = true;
				_completed?.Invoke(this);
			});
		}

		public bool isDone { get; private set; }

		public event Action<AsyncOperation> completed
		{
			add { _completed += value; if (isDone) value(this); }
			remove { _completed -= value; }
		}
	}
}
