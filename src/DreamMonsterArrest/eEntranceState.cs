/*
 * Entrance phases of one actor (enter, quiz, exit), with None as the default.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eEntranceState
	{
		None,
		ActorEnter,
		ActorQuiz,
		ActorExit,
	}
}
