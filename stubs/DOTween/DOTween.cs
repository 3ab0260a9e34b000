// Stand-in for DOTween's DG.Tweening.DOTween (the DOTween library is not available here): it keeps
// the running tweens, which the engine stand-in steps once a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> _tweens = new List<Tween>();

		public static int KillAll()
		{
			int count = _tweens.Count;
			_tweens.Clear();
			return count;
		}

		/// <summary> Kills the tweens of that target only. </summary>
		public static int Kill(object targetOrId)
		{
			return _tweens.RemoveAll(tween => tween.target == targetOrId);
		}

		internal static void Add(Tween tween)
		{
			_tweens.Add(tween);
		}

		internal static void Step(float deltaTime)
		{
			foreach (Tween tween in _tweens.ToList())
			{
				if (!_tweens.Contains(tween))
					continue;

				if (tween.Step(deltaTime))
				{
					_tweens.Remove(tween);
					try
					{
						tween.onComplete?.Invoke();
					}
					catch (Exception ex)
					{
						UnityEngine.Debug.LogException(ex);
					}
				}
			}
		}
	}
}
