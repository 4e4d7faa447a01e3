// Plain stand-in for the Unity Ads service (UnityEngine.Advertisements): no network, no key needed.
// An ad is ready once the service is initialised; showing one logs and counts it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Engine.Report("Unity Ads initialised");
		}

		public static bool IsReady() { return initialized && !Engine.NoAds; }

		public static void Show() { Engine.Report("ad shown: Unity Ads"); }
	}
}
