// Stand-in for DOTween's DG.Tweening.Tween (the DOTween library is not available here): a value
// moved each frame from its start to its end over the duration, exact at the end.
using System;

namespace DG.Tweening
{
	public class Tween
	{
		readonly float _duration;
		readonly Action<float> _apply;
		float _elapsed;
		Ease _ease = Ease.OutQuad;

		internal Tween(object target, float duration, Action<float> apply)
		{
			this.target = target;
			_duration = duration;
			_apply = apply;
			DOTween.Add(this);
		}

		public TweenCallback onComplete;

		public object target;

		public Tween SetEase(Ease ease)
		{
			_ease = ease;
			return this;
		}

		/// <summary> Moves the value; true once it has reached its end. </summary>
		internal bool Step(float deltaTime)
		{
			_elapsed += deltaTime;
			float t = _duration <= 0 ? 1f : Math.Min(1f, _elapsed / _duration);
			_apply(_ease == Ease.Linear ? t : 1f - (1f - t) * (1f - t));
			return t >= 1f;
		}
	}
}
