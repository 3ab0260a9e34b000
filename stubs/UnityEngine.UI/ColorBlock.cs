// Stand-in for UnityEngine.UI.ColorBlock (Unity is not available here).
namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color selectedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public float fadeDuration { get; set; }
	}
}
