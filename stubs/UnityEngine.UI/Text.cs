// Stand-in for UnityEngine.UI.Text (Unity is not available here).
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text { get; set; } = string.Empty;
	}
}
