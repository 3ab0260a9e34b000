using System.Collections.Generic;
using UnityEngine;

namespace Zensator
{
	/// <summary>
	/// Plays the clips of Resources: one source for the background music and one a channel for the
	/// effects.
	/// </summary>
	public class JSoundManager : MonoBehaviour
	{
		public static JSoundManager Instance;

		AudioSource _bgm;
		readonly List<AudioSource> _effects = new List<AudioSource>();

		public void Awake()
		{
			Instance = this;
			_bgm = gameObject.AddComponent<AudioSource>();
		}

		/// <summary>
		/// With restart false, the same music already playing goes on instead of starting over.
		/// </summary>
		public void PlayBGM(string clipName, bool loop, bool restart = true)
		{
			if (!restart && _bgm.isPlaying && _bgm.clip.name == clipName)
				return;

			_bgm.clip = Resources.Load<AudioClip>(clipName);
			_bgm.loop = loop;
			_bgm.Play();
		}

		public void StopBGM()
		{
			_bgm.Stop();
		}

		/// <summary>
		/// Plays the effect once at the volume scale on the channel's own source.
		/// </summary>
		public void PlayEffectSync(string clipName, float volumeScale, int channel)
		{
			while (_effects.Count <= channel)
				_effects.Add(gameObject.AddComponent<AudioSource>());

			_effects[channel].PlayOneShot(Resources.Load<AudioClip>(clipName), volumeScale);
		}
	}
}
