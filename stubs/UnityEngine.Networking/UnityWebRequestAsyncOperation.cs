// Stand-in for UnityEngine.Networking.UnityWebRequestAsyncOperation (Unity is not available here).
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		internal UnityWebRequestAsyncOperation(Task work) : base(work)
		{
		}
	}
}
