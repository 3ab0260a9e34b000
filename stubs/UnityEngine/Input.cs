// Stand-in for UnityEngine.Input (Unity is not available here): the host presses the mouse.
namespace UnityEngine
{
	public static class Input
	{
		internal static bool mouseDown;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}
}
