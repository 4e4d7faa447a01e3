// Plain stand-in for the AdMob plug-in (GoogleMobileAds.Api): no network, no key needed. LoadAd marks
// the interstitial loaded; Show logs it when loaded and uses it up.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request) { loaded = !Engine.NoAds; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Report("ad shown: AdMob interstitial");
		}
	}
}
