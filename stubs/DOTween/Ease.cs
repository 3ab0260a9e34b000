// Stand-in for DOTween's DG.Tweening.Ease (the DOTween library is not available here).
namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		OutQuad,
	}
}
