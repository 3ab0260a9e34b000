/*
 * Three item kinds, matching the three Btn_Item buttons that HostScene builds.
 */
namespace Zensator.DreamMonsterArrest
{
	public enum eItemType
	{
		Item01,
		Item02,
		Item03,
	}
}
