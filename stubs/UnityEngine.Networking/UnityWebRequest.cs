// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity is not available here): GET of a
// local path or a file:// URL.
using System;
using System.IO;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class UnityWebRequest : IDisposable
	{
		readonly string _url;

		UnityWebRequest(string url)
		{
			_url = url;
		}

		public DownloadHandler downloadHandler { get; } = new DownloadHandler();

		public static UnityWebRequest Get(string uri)
		{
			return new UnityWebRequest(uri);
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			string path = _url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(_url).LocalPath : _url;
			return new UnityWebRequestAsyncOperation(Task.Run(async () => downloadHandler.data = await File.ReadAllBytesAsync(path)));
		}

		public void Dispose()
		{
		}
	}
}
