// Stand-in for the Vungle ad SDK. Ad services are not rebuilt: a played ad is a report line. Ads load
// by themselves; a test may set ready to false.
using UnityEngine;

public static class Vungle
{
    public static bool ready = true;

    public static bool isAdvertAvailable(string placementID) { return ready; }

    public static void playAd(string placementID)
    {
        if (ready)
        {
            Engine.Report("ad Vungle " + placementID);
        }
    }
}
