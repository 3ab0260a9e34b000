// Stand-in for UnityEngine.UI.Image (Unity is not available here).
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public float fillAmount { get; set; } = 1f;
	}
}
