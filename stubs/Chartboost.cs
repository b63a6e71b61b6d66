// Stand-in for the Chartboost ad SDK (ChartboostSDK). Ad services are not rebuilt: caching a location
// makes its interstitial ready, and showing it reports a line and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenuStart,
        MainMenuEnd,
        Static,
        GameLoopEnd
    }

    public static class Chartboost
    {
        // The locations with an interstitial ready.
        public static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Engine.Report("ad Chartboost " + location);
            }
        }
    }
}
