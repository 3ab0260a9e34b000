// Stand-in for UnityEngine.Application (Unity is not available here): the data path is the
// program's folder, which holds Resources; the host sets the page URL; Quit ends the host.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

		/// <summary> The page URL; the host sets it (not Unity's setter). </summary>
		public static string absoluteURL { get; set; } = string.Empty;

		public static void Quit()
		{
			Debug.Log("[Application] Quit");
			UnityHost.QuitRequested = true;
		}
	}
}
