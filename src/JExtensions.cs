using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine;

namespace Zensator
{
	public static class JExtensions
	{
		static readonly System.Random _random = new System.Random();

		public static void Shuffle<T>(this List<T> list)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = _random.Next(i + 1);
				(list[i], list[j]) = (list[j], list[i]);
			}
		}

		public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			foreach (T item in items)
				action(item);
		}

		/// <summary>
		/// The value under the key, or the default when the key is missing.
		/// </summary>
		public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary.TryGetValue(key, out TValue value) ? value : default;
		}

		public static bool IsEmpty(this string text)
		{
			return string.IsNullOrEmpty(text);
		}

		public static Transform FindTransform(this GameObject gameObject, string name)
		{
			return gameObject.transform.FindTransform(name);
		}

		/// <summary>
		/// The first descendant with the name, inactive ones included; null when there is none.
		/// </summary>
		public static Transform FindTransform(this Transform transform, string name)
		{
			foreach (Transform child in transform)
			{
				if (child.name == name)
					return child;

				Transform found = child.FindTransform(name);
				if (found != null)
					return found;
			}
			return null;
		}

		public static T FindTransformComponent<T>(this Transform transform, string name)
		{
			Transform found = transform.FindTransform(name);
			return found == null ? default : found.GetComponent<T>();
		}

		/// <summary>
		/// Logs the task's fault instead of leaving it unobserved.
		/// </summary>
		public static void WrapErrors(this Task task)
		{
			task.ContinueWith(t => Debug.LogException(t.Exception), TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
		}

		public static TaskAwaiter GetAwaiter(this AsyncOperation operation)
		{
			var done = new TaskCompletionSource<bool>();
			operation.completed += _ => done.TrySetResult(true);
			return ((Task)done.Task).GetAwaiter();
		}
	}
}
