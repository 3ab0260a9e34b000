// Stand-in for DOTween's DG.Tweening.TweenCallback (the DOTween library is not available here).
namespace DG.Tweening
{
	public delegate void TweenCallback();
}
