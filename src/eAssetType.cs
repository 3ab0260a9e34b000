namespace Zensator
{
	public enum eAssetType
	{
		UnityResources,
	}
}
