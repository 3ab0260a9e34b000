/*
 * The monster kinds: HostScene registers one prefab per name and cycles through them by stage.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eActorType
	{
		Goblin,
		Skeleton,
		Ghost,
		Orc,
	}
}
