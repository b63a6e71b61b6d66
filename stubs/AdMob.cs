// Stand-in for the AdMob ad plug-in. Ad services are not rebuilt: a shown interstitial or a removed
// banner is a report line. Ads load by themselves; a test may set ready to false.
using UnityEngine;

public static class AdMob
{
    public static bool ready = true;

    public static bool IsInterstitialReady() { return ready; }

    public static void ShowInterstitial()
    {
        if (ready)
        {
            Engine.Report("ad AdMob");
        }
    }

    public static void DestroyBanner() { Engine.Report("ad AdMob banner removed"); }
}
