/*
 * Game states: playing, paused and result, with None as the default.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eGameState
	{
		None,
		Playing,
		Pause,
		Result,
	}
}
