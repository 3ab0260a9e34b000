/*
 * The asset source type, whose default (zero) is UnityResources.
 */
namespace Zensator
{
	public static class JAssetManager
	{
		public static eAssetType DefaultAssetType;
	}
}
