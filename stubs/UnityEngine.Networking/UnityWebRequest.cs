// Stand-in for UnityEngine.Networking.UnityWebRequest (Unity is not available here): GET of a
// local path or a file:// URL; a file that can't be read gives a ConnectionError.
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
			return new UnityWebRequestAsyncOperation(Task.Run(async () =>
			{
				try
				{
					downloadHandler.data = await File.ReadAllBytesAsync(path);
					result = Result.Success;
				}
				catch (Exception ex)
				{
					error = ex.Message;
					result = Result.ConnectionError;
				}
			}));
		}

		public enum Result
		{
			InProgress,
			Success,
			ConnectionError,
		}

		public Result result { get; private set; }

		public string error { get; private set; }

		public void Dispose()
		{
		}
	}
}
