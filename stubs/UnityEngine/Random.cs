// Stand-in for UnityEngine.Random (Unity is not available here).
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		/// <summary> The upper bound is excluded, as in Unity's int overload. </summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return _random.Next(minInclusive, maxExclusive);
		}
	}
}
