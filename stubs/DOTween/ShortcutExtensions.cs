// Stand-in for DOTween's shortcut extensions (the DOTween library is not available here): each
// tween starts from the target's current value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.position;
			return new Tween(target, duration, t => target.position = Vector3.Lerp(start, endValue, t));
		}

		public static Tween DOMoveX(this Transform target, float endValue, float duration)
		{
			Vector3 start = target.position;
			return new Tween(target, duration, t => target.position = new Vector3(start.x + (endValue - start.x) * t, target.position.y, target.position.z));
		}

		public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
		{
			Vector3 start = target.localPosition;
			return new Tween(target, duration, t => target.localPosition = new Vector3(start.x + (endValue - start.x) * t, target.localPosition.y, target.localPosition.z));
		}

		public static Tween DOFillAmount(this Image target, float endValue, float duration)
		{
			float start = target.fillAmount;
			return new Tween(target, duration, t => target.fillAmount = start + (endValue - start) * t);
		}

		/// <summary>
		/// Reveals the text character by character; with richText a tag is written whole and is
		/// not counted as a character.
		/// </summary>
		public static Tween DOText(this Text target, string endValue, float duration, bool richText = true)
		{
			// Unlike DOTween, whose DOText goes from the target's current text to the new one,
			// this stub ignores the current text and shows only a growing prefix of endValue.
			var tokens = new List<string>();
			for (int i = 0; i < endValue.Length; i += tokens[tokens.Count - 1].Length)
			{
				int close = endValue.IndexOf('>', i);
				tokens.Add(richText && endValue[i] == '<' && close > 0 ? endValue.Substring(i, close - i + 1) : endValue[i].ToString());
			}
			int total = tokens.Count(isCharacter);

			return new Tween(target, duration, t =>
			{
				int shown = (int)Math.Round(total * t), n = 0;
				var sb = new StringBuilder();
				foreach (string token in tokens)
				{
					if (isCharacter(token) && n++ >= shown)
						break;
					sb.Append(token);
				}
				target.text = sb.ToString();
			}).SetEase(Ease.Linear);

			bool isCharacter(string token) => token.Length == 1;
		}
	}
}
