// Stand-in for UnityEngine.Quaternion (Unity is not available here): rotations are not modelled.
namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}
}
