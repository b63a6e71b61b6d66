// Stand-in for the AppLovin ad SDK. Ad services are not rebuilt: a preload makes one interstitial
// ready, and showing it reports a line and uses it up.
using UnityEngine;

public static class AppLovin
{
    public static bool preloaded;

    public static void PreloadInterstitial() { preloaded = true; }

    public static bool HasPreloadedInterstitial() { return preloaded; }

    public static void ShowInterstitial()
    {
        if (preloaded)
        {
            preloaded = false;
            Engine.Report("ad AppLovin");
        }
    }
}
