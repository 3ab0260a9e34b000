using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Zensator
{
	public class JSceneManager : MonoBehaviour
	{
		public static JSceneManager Instance;

		public void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// Deactivates the active scene and activates the scene whose GameObject has the name; the
		/// change is done when the call returns.
		/// </summary>
		public Task ChangeScene(string sceneName)
		{
			var scenes = GetComponentsInChildren<JScene>(true);
			JScene next = scenes.First(s => s.gameObject.name == sceneName);

			foreach (JScene scene in scenes.Where(s => s.gameObject.activeSelf))
				scene.gameObject.SetActive(false);
			next.gameObject.SetActive(true);
			return Task.CompletedTask;
		}
	}
}
