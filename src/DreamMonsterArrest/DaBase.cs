namespace Zensator.DreamMonsterArrest
{
	/// <summary> Data 세이브시 VersionUp 기초자료 </summary>
	public static class DaBase
	{
		/// <summary>
		/// Version recorded with saved data so later formats can be told apart.
		/// </summary>
		public static float FileVersion = 0.1f;

	}
}
