// Stand-in for UnityEngine.TextAsset (Unity is not available here).
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public byte[] bytes { get; }

		public string text => Encoding.UTF8.GetString(bytes);
	}
}
