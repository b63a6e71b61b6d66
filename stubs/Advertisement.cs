// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). Ad services are not rebuilt: a shown
// ad is a report line, and a rewarded video reports at once that it was watched to the end. Ads load
// by themselves; a test may set ready to false.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready = true;

        public static bool IsReady(string placementId = null) { return ready; }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            if (ready)
            {
                Engine.Report("ad UnityAds " + (placementId ?? "interstitial"));
                options?.resultCallback?.Invoke(ShowResult.Finished);
            }
        }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public enum ShowResult
    {
        Finished
    }
}
