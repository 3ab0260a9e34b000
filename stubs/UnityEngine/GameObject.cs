// Stand-in for UnityEngine.GameObject (Unity is not available here): components, the active flag
// and its lifecycle calls through UnityHost.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal Func<GameObject> _build;
		bool _activeSelf = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			_components.Add(transform);
			UnityHost.AddRoot(this);
		}

		/// <summary> A prefab as Resources gives it: not in the scene; Instantiate builds a copy. </summary>
		internal static GameObject Asset(string path, Func<GameObject> build)
		{
			var asset = new GameObject(path) { _build = build };
			asset._activeSelf = false;
			UnityHost.RemoveRoot(asset);
			return asset;
		}

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf => _activeSelf;

		public bool activeInHierarchy => _activeSelf && !_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (_activeSelf == value || _destroyed)
				return;

			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy)
				UnityHost.ActiveChanged(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			UnityHost.FillSerializedFields(component);
			_components.Add(component);
			if (component is MonoBehaviour behaviour)
				UnityHost.Added(behaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			// Destroyed components stay in the list, so this can return one that equals null;
			// Unity no longer returns them.
			return _components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;

			found.AddRange(go._components.OfType<T>());
			foreach (Transform child in go.transform)
				collect(child.gameObject, found, includeInactive);
		}

		internal override void destroyNow()
		{
			if (_destroyed)
				return;

			// Sends OnDisable through SetActive but never OnDestroy, which Unity sends to
			// behaviours that had awoken.
			SetActive(false);
			foreach (Transform child in transform.Cast<Transform>().ToList())
				child.gameObject.destroyNow();
			foreach (Component component in _components)
				component._destroyed = true;
			transform.SetParent(null);
			UnityHost.RemoveRoot(this);
			base.destroyNow();
		}
	}
}
