// Not Unity's: the host side of the engine stand-in. It keeps the scene's root objects, calls the
// lifecycle messages, runs frames (input, Start, Update, tweens, coroutines, then the destroys of
// the frame), clicks buttons as a pointer does and registers prefab builders and clips for
// Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class UnityHost
	{
		static readonly List<GameObject> _roots = new List<GameObject>();
		static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<Object> _pendingDestroys = new List<Object>();
		static readonly Dictionary<string, Func<GameObject>> _prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly HashSet<string> _clips = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
		static bool _resetting;

		/// <summary> Set by Application.Quit. </summary>
		public static bool QuitRequested { get; internal set; }

		public static IReadOnlyList<GameObject> Roots => _roots;

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			_prefabs[path] = build;
		}

		public static void RegisterClip(string name)
		{
			_clips.Add(name);
		}

		internal static Func<GameObject> FindPrefab(string path)
		{
			return _prefabs.TryGetValue(path, out var build) ? build : null;
		}

		internal static bool HasClip(string name)
		{
			return _clips.Contains(name);
		}

		/// <summary> Destroys every scene object and forgets the frames, tweens, prefabs and clips. </summary>
		public static void Reset()
		{
			_resetting = true;
			foreach (GameObject root in _roots.ToList())
				root.destroyNow();
			_resetting = false;
			_roots.Clear();
			_behaviours.Clear();
			_coroutines.Clear();
			_pendingDestroys.Clear();
			_prefabs.Clear();
			_clips.Clear();
			DG.Tweening.DOTween.KillAll();
			Time.Reset();
			Input.mouseDown = false;
			QuitRequested = false;
		}

		/// <summary> Runs one frame of the given length; input runs first, as the event system does. </summary>
		public static void Frame(float deltaTime, Action input = null)
		{
			Time.Advance(deltaTime);
			if (input != null)
				invoke(input);

			foreach (MonoBehaviour behaviour in _behaviours.ToList().Where(b => b._enabledCalled && !b._started))
			{
				behaviour._started = true;
				sendMessage(behaviour, "Start");
			}

			foreach (MonoBehaviour behaviour in _behaviours.ToList().Where(b => b._enabledCalled && b._started))
				sendMessage(behaviour, "Update");

			DG.Tweening.DOTween.Step(deltaTime);

			foreach (Coroutine coroutine in _coroutines.ToList())
			{
				if (!coroutine.Finished && coroutine.CanResume)
					coroutine.Step();
			}
			_coroutines.RemoveAll(c => c.Finished);

			foreach (Object obj in _pendingDestroys.ToList())
				obj.destroyNow();
			_pendingDestroys.Clear();
			_behaviours.RemoveAll(b => b._destroyed);
			Input.mouseDown = false;
		}

		/// <summary>
		/// Clicks as a pointer does: on the first frame the mouse goes down with pointer enter and
		/// down; on the next, pointer up, onClick when the button is interactable, pointer exit. A
		/// null button presses the mouse on nothing for one frame.
		/// </summary>
		public static void Click(Button button, float deltaTime)
		{
			Frame(deltaTime, () =>
			{
				Input.mouseDown = true;
				if (button != null)
				{
					pointer(button, EventTriggerType.PointerEnter);
					pointer(button, EventTriggerType.PointerDown);
				}
			});
			if (button == null)
				return;

			Frame(deltaTime, () =>
			{
				pointer(button, EventTriggerType.PointerUp);
				if (button.interactable && button.gameObject.activeInHierarchy)
					button.onClick.Invoke();
				if (button.gameObject.activeInHierarchy)
					pointer(button, EventTriggerType.PointerExit);
			});
		}

		static void pointer(Button button, EventTriggerType type)
		{
			var data = new PointerEventData();
			foreach (EventTrigger trigger in button.gameObject._components.OfType<EventTrigger>().ToList())
			{
				foreach (EventTrigger.Entry entry in trigger.triggers.Where(e => e.eventID == type).ToList())
					invoke(() => entry.callback.Invoke(data));
			}
		}

		internal static void AddRoot(GameObject go)
		{
			if (!_roots.Contains(go))
				_roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go)
		{
			_roots.Remove(go);
		}

		internal static void QueueDestroy(Object obj)
		{
			_pendingDestroys.Add(obj);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine(owner, routine);
			_coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine coroutine in _coroutines.Where(c => c._owner == (object)owner))
				coroutine.Finished = true;
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			_behaviours.Add(behaviour);
			if (behaviour.gameObject.activeInHierarchy)
				enable(behaviour);
		}

		/// <summary> Sends Awake and OnEnable, or OnDisable, down the object's hierarchy. </summary>
		internal static void ActiveChanged(GameObject go)
		{
			bool active = go.activeInHierarchy;
			foreach (Component component in go._components.ToList())
			{
				if (component is MonoBehaviour behaviour && !behaviour._destroyed)
				{
					if (active && go.activeInHierarchy)
						enable(behaviour);
					else if (!active && behaviour._enabledCalled)
						disable(behaviour);
				}
			}

			foreach (Transform child in go.transform.Cast<Transform>().ToList())
			{
				if (child.gameObject.activeSelf)
					ActiveChanged(child.gameObject);
			}
		}

		static void enable(MonoBehaviour behaviour)
		{
			if (!behaviour._awoken)
			{
				behaviour._awoken = true;
				sendMessage(behaviour, "Awake");
			}

			if (!behaviour._enabledCalled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour._enabledCalled = true;
				sendMessage(behaviour, "OnEnable");
			}
		}

		static void disable(MonoBehaviour behaviour)
		{
			behaviour._enabledCalled = false;
			StopCoroutines(behaviour);
			sendMessage(behaviour, "OnDisable");
		}

		static void sendMessage(MonoBehaviour behaviour, string message)
		{
			var key = (behaviour.GetType(), message);
			if (!_messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				_messages[key] = method;
			}

			if (method != null && !_resetting)
				invoke(() => method.Invoke(behaviour, null));
		}

		static void invoke(Action action)
		{
			try
			{
				action();
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
		}

		/// <summary>
		/// Fills a null serializable class field or array of a new component, as Unity's
		/// serializer does.
		/// </summary>
		internal static void FillSerializedFields(object target)
		{
			foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				if (field.GetValue(target) != null || field.IsInitOnly)
					continue;

				if (type.IsArray)
					field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsClass && type.IsSerializable && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null && type != typeof(string))
				{
					object value = Activator.CreateInstance(type);
					FillSerializedFields(value);
					field.SetValue(target, value);
				}
			}
		}
	}
}
