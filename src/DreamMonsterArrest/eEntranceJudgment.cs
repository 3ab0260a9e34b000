/*
 * Entrance verdicts; the Pass and Arrest buttons call the Approved and Rejected handlers.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eEntranceJudgment
	{
		None,
		Approved,
		Rejected,
	}
}
