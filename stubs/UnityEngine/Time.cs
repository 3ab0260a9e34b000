// Stand-in for UnityEngine.Time (Unity is not available here): the host advances it each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }

		public static float time => (float)timeAsDouble;

		public static double timeAsDouble { get; private set; }

		internal static void Advance(float delta)
		{
			deltaTime = delta;
			timeAsDouble += delta;
		}

		internal static void Reset()
		{
			deltaTime = 0;
			timeAsDouble = 0;
		}
	}
}
