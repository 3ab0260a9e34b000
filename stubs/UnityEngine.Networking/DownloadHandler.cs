// Stand-in for UnityEngine.Networking.DownloadHandler (Unity is not available here).
namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
	}
}
