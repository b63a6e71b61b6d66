using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos. Once a video has been watched to the end, Data pays its reward; nothing happens
/// when no video is ready.
/// </summary>
public class ShowAds : MonoBehaviour
{
    private static ShowAds _instance;

    public static ShowAds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ShowAds>();
            }
            return _instance;
        }
    }

    const string RewardedPlacement = "rewardedVideo";

    public void ShowRewardedAd()
    {
        ShowRewarded(Data.RewardedAdWatched);
    }

    public void ShowRewardedAdToDouble(int amount)
    {
        ShowRewarded(() => Data.RewardedAdWatchedDouble(amount));
    }

    void ShowRewarded(System.Action reward)
    {
        if (Advertisement.IsReady(RewardedPlacement))
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = result =>
            {
                if (result == ShowResult.Finished)
                {
                    reward();
                }
            };
            Advertisement.Show(RewardedPlacement, options);
        }
    }
}
