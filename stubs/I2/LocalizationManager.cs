// Stand-in for I2 Localization (asset-store package, not available here).
namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage = "English";

		static LocalizationManager() { UnityEngine.StandIn.OnReset += () => CurrentLanguage = "English"; }
	}
}
