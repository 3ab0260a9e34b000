// Stand-in for UnityEngine.Object (Unity is not available here): names, Instantiate from the
// host's prefab builders, Destroy at the end of the frame, and a destroyed object equal to null.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;

		public string name { get; set; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			GameObject prefab = original as GameObject;
			// Rotation is ignored and only Resources prefabs clone; Unity clones any object and
			// applies rotation.
			if (prefab?._build == null)
				throw new NotSupportedException("Only prefabs from Resources can be instantiated here.");

			GameObject clone = prefab._build();
			clone._build = prefab._build;
			clone.transform.SetParent(parent);
			clone.transform.position = position;
			clone.SetActive(true);
			return (T)(Object)clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null)
				UnityHost.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
				obj.destroyNow();
		}

		internal virtual void destroyNow()
		{
			_destroyed = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a._destroyed;
			bool bNull = b is null || b._destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && _destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Bare name; Unity appends the type in parentheses.
			return name;
		}
	}
}
