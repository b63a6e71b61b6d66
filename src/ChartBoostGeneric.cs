/*
 * Shows one interstitial ad when this component is enabled, choosing the first ready ad network
 * from a fallback order set by CallTypeName. Awake pre-caches Chartboost interstitials at four
 * locations. OnEnable starts the ShowAds coroutine, which waits AdDelay seconds, checks the
 * "RemoveAds" pref again, and then walks its chain across Chartboost, AppLovin, AdMob, Unity Ads
 * and Vungle. When Chartboost or AppLovin is checked and has nothing ready, a new cache or preload
 * is requested so a later call can use it. Two static flags are shared by every instance across
 * scene loads. One defers the first main-menu ad through MainMenuDelay, and the other alternates
 * the game-end fallback order.
 */
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;

public class ChartBoostGeneric : MonoBehaviour
{
    /// <summary>
    /// Static, so it lasts for the whole app session rather than per instance. It is true only
    /// until the first MainMenu run of ShowAds, so only that first visit goes through MainMenuDelay
    /// and the MainMenuStart location. Later visits use MainMenuEnd directly.
    /// </summary>
    static bool firstTimeOnMainMenu = true;
    /// <summary>
    /// Flips on each GameEnd run where Chartboost had nothing cached, switching between the
    /// AppLovin-first and AdMob-first chains. A run where Chartboost shows an ad leaves it
    /// unchanged.
    /// </summary>
    static bool firstEnd = true;
    /// <summary>
    /// Selects which branch of ShowAds runs for this instance. Being a public field, it is set per
    /// object in the Inspector.
    /// </summary>
    public enum CallType
    {
        MainMenu,
        Selection,
        Pause,
        GameEnd
    };

    public CallType CallTypeName;
    /// <summary>
    /// Extra seconds before MainMenuDelay runs on the first main-menu visit, on top of AdDelay. For
    /// example, with AdDelay 2 the first main-menu ad is attempted about 5 seconds after enable.
    /// </summary>
    float delay = 3;
    /// <summary>
    /// Seconds ShowAds waits before choosing an ad. WaitForSeconds counts scaled game time.
    /// </summary>
    public float AdDelay;

    /// <summary>
    /// Runs once per instance, before OnEnable. GetInt returns 0 for a missing key, so ads are on
    /// unless "RemoveAds" has been stored as nonzero. Each location is cached only if it holds no
    /// ad yet, so several instances do not re-request the same location.
    /// </summary>
    void Awake()
    {

        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (!Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
            {
                // Cache an interstitial
                Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
            }
            if (!Chartboost.hasInterstitial(CBLocation.MainMenuStart))
            {
                // Cache an interstitial
                Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
            }
            if (!Chartboost.hasInterstitial(CBLocation.Static))
            {
                // Cache an interstitial
                Chartboost.cacheInterstitial(CBLocation.Static);
            }
            if (!Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
            {
                // Cache an interstitial
                Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);           
            }
        }
    }

    /// <summary>
    /// Called only by name through Invoke from ShowAds. Its chain is Chartboost MainMenuStart, then
    /// AppLovin, then Unity Ads, then Vungle, with no AdMob step. It shows at most one ad and does
    /// nothing if no network is ready.
    /// </summary>
    void MainMenuDelay()
    {
        if (Chartboost.hasInterstitial(CBLocation.MainMenuStart))
        {
            // Show an interstitial
            Chartboost.showInterstitial(CBLocation.MainMenuStart);
        }
        else
        {
            // Requests a new MainMenuStart ad even though a fallback network is about to be tried,
            // so the location is filled for ChartBostCalling or a later run.
            Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
            }
            else
            {
                AppLovin.PreloadInterstitial();
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else
                {
                    if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                    {
                        // Play an ad
                        Vungle.playAd(VungleScript.vunglePlacementID);
                        // Mutes all game audio through the global AudioListener volume as the
                        // Vungle ad starts.
                        AudioListener.volume = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Started by OnEnable, so it runs once per enable. Re-reading "RemoveAds" after the wait means
    /// a change made during the delay still suppresses the ad. Every branch is an if/else chain, so
    /// at most one network is asked to show, and nothing is shown when none is ready.
    /// </summary>
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(AdDelay);
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            switch (CallTypeName)
            {
                case CallType.MainMenu:
                    {
                        // After the first visit, the chain is Chartboost MainMenuEnd, then
                        // AppLovin, then AdMob, then Unity Ads, then Vungle.
                        if (!firstTimeOnMainMenu)
                        {
                            if (Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
                            {
                                // Show an interstitial
                                Chartboost.showInterstitial(CBLocation.MainMenuEnd);
                            }
                            else
                            {
                                Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
                                if (AppLovin.HasPreloadedInterstitial())
                                {
                                    AppLovin.ShowInterstitial();
                                }
                                else
                                {
                                    AppLovin.PreloadInterstitial();
                                    if (AdMob.IsInterstitialReady())
                                    {
                                        AdMob.ShowInterstitial();
                                    }
                                    else
                                    {
                                        if (Advertisement.IsReady())
                                        {
                                            Advertisement.Show();
                                        }
                                        else
                                        {
                                            if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                            {
                                                // Play an ad
                                                Vungle.playAd(VungleScript.vunglePlacementID);
                                                AudioListener.volume = 0;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Defers the first main-menu ad by a further delay seconds. The flag
                            // is cleared right away, so any later MainMenu run takes the branch
                            // above even if MainMenuDelay has not run yet.
                            Invoke("MainMenuDelay", delay);
                            firstTimeOnMainMenu = false;
                        }
                    }
                    break;
                // The chain is Chartboost Static, then AdMob, then AppLovin, then Unity Ads, then
                // Vungle. AdMob comes before AppLovin here, so the AppLovin preload is requested
                // only when both of them have nothing ready.
                case CallType.Selection:
                    {
                        if (Chartboost.hasInterstitial(CBLocation.Static))
                        {
                            // Show an interstitial
                            Chartboost.showInterstitial(CBLocation.Static);
                        }
                        else
                        {
                            Chartboost.cacheInterstitial(CBLocation.Static);
                            if (AdMob.IsInterstitialReady())
                            {
                                AdMob.ShowInterstitial();
                            }
                            else if (AppLovin.HasPreloadedInterstitial())
                            {
                                AppLovin.ShowInterstitial();
                            }
                            else
                            {
                                AppLovin.PreloadInterstitial();
                                if (Advertisement.IsReady())
                                {
                                    Advertisement.Show();
                                }
                                else
                                {
                                    if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                    {
                                        // Play an ad
                                        Vungle.playAd(VungleScript.vunglePlacementID);
                                        AudioListener.volume = 0;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Skips Chartboost entirely. The chain is AppLovin, then AdMob, then Unity Ads,
                // then Vungle.
                case CallType.Pause:
                    {
                        if (AppLovin.HasPreloadedInterstitial())
                        {
                            AppLovin.ShowInterstitial();
                        }
                        else
                        {
                            AppLovin.PreloadInterstitial();
                            if (AdMob.IsInterstitialReady())
                            {
                                AdMob.ShowInterstitial();
                            }
                            else
                            {
                                if (Advertisement.IsReady())
                                {
                                    Advertisement.Show();
                                }
                                else
                                {
                                    if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                    {
                                        // Play an ad
                                        Vungle.playAd(VungleScript.vunglePlacementID);
                                        AudioListener.volume = 0;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Chartboost GameLoopEnd is tried first, and firstEnd only matters when it misses.
                // For example, starting from true, the first miss sets the flag false and uses the
                // AppLovin-first chain. The second miss sets it true again and uses the
                // AdMob-first chain.
                case CallType.GameEnd:
                    {
                        if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
                        {
                            Chartboost.showInterstitial(CBLocation.GameLoopEnd);
                        }
                        else
                        {
                            Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
                            if (firstEnd)
                            {
                                // Flipped before any show attempt, so the next miss uses the other
                                // order even if no network shows an ad this time.
                                firstEnd = false;

                                if (AppLovin.HasPreloadedInterstitial())
                                {
                                    AppLovin.ShowInterstitial();
                                }
                                else
                                {
                                    AppLovin.PreloadInterstitial();
                                    if (AdMob.IsInterstitialReady())
                                    {
                                        AdMob.ShowInterstitial();
                                    }
                                    else
                                    {
                                        if (Advertisement.IsReady())
                                        {
                                            Advertisement.Show();
                                        }
                                        else
                                        {
                                            if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                            {
                                                // Play an ad
                                                Vungle.playAd(VungleScript.vunglePlacementID);
                                                AudioListener.volume = 0;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This alternate order puts AdMob ahead of AppLovin, so AppLovin
                                // is preloaded only when both are empty.
                                firstEnd = true;
                                
                                if (AdMob.IsInterstitialReady())
                                {
                                    AdMob.ShowInterstitial();
                                }
                                else
                                {
                                    if (AppLovin.HasPreloadedInterstitial())
                                    {
                                        AppLovin.ShowInterstitial();
                                    }
                                    else
                                    {
                                        AppLovin.PreloadInterstitial();
                                        if (Advertisement.IsReady())
                                        {
                                            Advertisement.Show();
                                        }
                                        else
                                        {
                                            if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
                                            {
                                                // Play an ad
                                                Vungle.playAd(VungleScript.vunglePlacementID);
                                                AudioListener.volume = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Not reached for the four declared values. An out-of-range value cast to CallType
                // shows nothing.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Runs on every enable, so each time the object is re-enabled, a fresh ad attempt is
    /// scheduled. Deactivating the GameObject stops the coroutine, so no ad is shown if that
    /// happens within AdDelay.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(ShowAds());
    }

    /// <summary>
    /// Public and not gated by the "RemoveAds" pref. If MainMenuStart holds an ad, it shows it.
    /// Otherwise it only requests one, so a first call with nothing cached shows nothing and a
    /// later call can show the cached ad.
    /// </summary>
    public void ChartBostCalling()
    {
        if (Chartboost.hasInterstitial(CBLocation.MainMenuStart))
        {
            // Show an interstitial
            Chartboost.showInterstitial(CBLocation.MainMenuStart);
        }
        else
        {
            // Cache an interstitial
            Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
        }
    }
}
