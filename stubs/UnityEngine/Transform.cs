// Stand-in for UnityEngine.Transform (Unity is not available here): positions without rotation or
// parent scale, the parent and the children.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> _children = new List<Transform>();

		public Transform parent { get; private set; }

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent)
		{
			if (ReferenceEquals(parent, newParent))
				return;

			bool was = gameObject.activeInHierarchy;
			if (parent is null)
				UnityHost.RemoveRoot(gameObject);
			else
				parent._children.Remove(this);
			// Keeps localPosition, so the world position moves; Unity's SetParent keeps the world
			// position by default.
			parent = newParent;
			if (newParent is null)
				UnityHost.AddRoot(gameObject);
			else
				newParent._children.Add(this);
			if (was != gameObject.activeInHierarchy)
				UnityHost.ActiveChanged(gameObject);
		}

		public void Translate(float x, float y, float z)
		{
			localPosition += new Vector3(x, y, z);
		}

		public IEnumerator GetEnumerator()
		{
			return _children.GetEnumerator();
		}
	}
}
