// Stand-in for UnityEngine.AudioSource (Unity is not available here): it prints what it plays.
using System;

namespace UnityEngine
{
	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip { get; set; }

		public bool loop { get; set; }

		/// <summary>
		/// True until Stop here; Unity clears it when unlooped clips end.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			Console.WriteLine($"[Sound] play {clip?.name ?? "(no clip)"}{(loop ? " (loop)" : "")}");
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine($"[Sound] stop {clip.name}");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			Console.WriteLine($"[Sound] play {oneShot?.name ?? "(no clip)"} x{volumeScale}");
		}
	}
}
