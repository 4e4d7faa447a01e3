// Plain stand-in for the Chartboost SDK (ChartboostSDK.Chartboost, CBLocation): no network, no key
// needed. cacheInterstitial caches one for the location, showInterstitial shows and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			if (!Engine.NoAds) cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) Engine.Report("ad shown: Chartboost interstitial at " + location);
		}
	}
}
