/*
 * Stage event kinds; Talk is the only one.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eStageEventType
	{
		Talk,
	}
}
