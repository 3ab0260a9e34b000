// Stand-in for UnityEngine.Resources (Unity is not available here): prefabs and clips the host
// registered, and text assets read from <dataPath>/Resources/<path>.txt.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			var build = UnityHost.FindPrefab(path);
			if (build != null)
				return GameObject.Asset(path, build);
			if (UnityHost.HasClip(path))
				return new AudioClip { name = path };

			string file = Path.Combine(Application.dataPath, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) } : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}
}
