/*
 * Pins down the branches under the features: which ad network serves an interstitial on each
 * screen and in what order, which cash or progress checks block a change, and which edge values
 * leave state untouched. Tests set the ad SDK classes' static switches, clearing Chartboost.cached
 * or setting AppLovin.preloaded, AdMob.ready and Advertisement.ready, before advancing time, so
 * each case reaches one branch of the network choice. Results are read in order from Ads(), whose
 * entries are the ad report lines.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules and branches those features rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void TheFirstMainMenuVisitWaitsThreeSecondsMoreForMainMenuStart()
    {
        // The first visit shows nothing at 4.9 s and MainMenuStart by 5.05 s; a later activation
        // waits about 2 s, three less, and shows MainMenuEnd.
        Play(4.9f);
        Assert.Empty(Ads());
        Play(0.15f);
        Assert.Equal(new[] { "ad Chartboost MainMenuStart" }, Ads());

        GameObject menu = MainMenuScript.Instance.gameObject;
        menu.SetActive(false);
        menu.SetActive(true);
        Play(2.05f);
        Assert.Equal("ad Chartboost MainMenuEnd", Ads().Last());
    }

    [Fact]
    public void SelectionTriesAdMobBeforeAppLovin()
    {
        Object.FindObjectOfType<GameTypeMain>().BtnChallengeMode();
        // With Chartboost's cache cleared and both others ready, AdMob is tried before AppLovin,
        // and Chartboost has a Static interstitial cached again afterwards.
        Chartboost.cached.Clear();
        AppLovin.preloaded = true;
        Play(1.05f);
        Assert.Equal(new[] { "ad AdMob" }, Ads());
        Assert.True(Chartboost.hasInterstitial(CBLocation.Static));
    }

    [Fact]
    public void PauseNeverTriesChartboost()
    {
        Hud.OnPausePressed();
        // One frame after pausing only AdMob has shown, with no Chartboost attempt.
        Engine.Step(Engine.FrameTime);
        Assert.Equal(new[] { "ad AdMob" }, Ads());
    }

    [Fact]
    public void GameEndAlternatesAppLovinFirstAndAdMobFirst()
    {
        // Two level-failed openings with the same networks ready give AppLovin first and AdMob
        // second.
        for (int i = 0; i < 2; i++)
        {
            Hud.levelFailedScreen.SetActive(true);
            Chartboost.cached.Clear();
            AppLovin.preloaded = true;
            Play(1.05f);
            Hud.levelFailedScreen.SetActive(false);
        }
        Assert.Equal(new[] { "ad AppLovin", "ad AdMob" }, Ads());
    }

    [Fact]
    public void VunglePlaysMutedWhenNoOtherNetworkIsReady()
    {
        Object.FindObjectOfType<GameTypeMain>().BtnChallengeMode();
        Chartboost.cached.Clear();
        // With Chartboost cleared and neither AdMob nor Unity Ads ready, Vungle plays and audio is
        // muted to 0.
        AdMob.ready = Advertisement.ready = false;
        Play(1.05f);
        Assert.Equal(new[] { "ad Vungle " + VungleScript.vunglePlacementID }, Ads());
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void NoInterstitialShowsOnceAdsAreRemoved()
    {
        // After removing ads the only ad line is the banner removal, even 6 s after two screens
        // that would schedule interstitials.
        Data.RemoveAdsPurchased();
        Object.FindObjectOfType<GameTypeMain>().BtnChallengeMode();
        Hud.levelCompleteScreen.SetActive(true);
        Play(6);
        Assert.Equal(new[] { "ad AdMob banner removed" }, Ads());
    }

    [Fact]
    public void ChartBostCallingShowsMainMenuStartOrCachesIt()
    {
        ChartBoostGeneric ads = MainMenuScript.Instance.GetComponent<ChartBoostGeneric>();
        // Three calls give two shows, and after the second call an interstitial is cached, so each
        // call either shows one or caches one.
        ads.ChartBostCalling();
        ads.ChartBostCalling();
        Assert.True(Chartboost.hasInterstitial(CBLocation.MainMenuStart));
        ads.ChartBostCalling();
        Assert.Equal(new[] { "ad Chartboost MainMenuStart", "ad Chartboost MainMenuStart" }, Ads());
    }

    [Fact]
    public void AStorePurchaseWithTooLittleCashStoresNothing()
    {
        GameData.SetCash(100);
        // Each 400 price exceeds the balance of 100: can't-buy shows, cash stays 100 and no owned
        // or equipped flag is set.
        Hud.OnRifleConfirmBtnPressed(400);
        Hud.OnJacketPurchaseBtnPressed(400);
        Hud.OnCatMaskPurchaseBtnPressed(400);
        Hud.OnEye1ConfirmBtnPressed(400);
        Assert.True(Hud.CantBuy.activeSelf);
        Assert.Equal(100, GameData.GetCash());
        Assert.Equal(0, GameData.GetRifleStatus() + GameData.GetRifleEquipped() + GameData.GetJacket() + GameData.GetCatMask());
        Assert.Equal(100, GameData.GetEyesMaterial());
    }

    [Fact]
    public void ProgressAdvancesOnlyOnTheFurthestLevelAndOpensOnlyLevelsUpToFive()
    {
        // Completing level 2 while current is 4 is a replay and leaves progress at 4; completing 6
        // while current is 6 moves to 7, but Levels[6], level 7, stays inactive.
        GameData.SetCurrentLevel(4);
        Constants.selectedLevel = 2;
        Hud.DisplayLevelComplete();
        Assert.Equal(4, GameData.GetCurrentLevel());

        GameData.SetCurrentLevel(6);
        Constants.selectedLevel = 6;
        Hud.DisplayLevelComplete();
        Play(0.25f);
        Assert.Equal(7, GameData.GetCurrentLevel());
        Assert.False(LevelSpawner.Instance.Levels[6].activeSelf);
    }

    [Fact]
    public void TheRatePromptFollowsOnlyLevelsThreeFiveAndNineAndNeverOnceRated()
    {
        // Level 4 is not a prompting level, and level 9 is but a rating is already saved, so
        // neither shows the prompt.
        GameData.SetCurrentLevel(4);
        Constants.selectedLevel = 4;
        Hud.DisplayLevelComplete();
        Play(1.5f);
        Assert.False(Hud.rateUsScreen.activeSelf);

        GameData.SetRateUs();
        Constants.selectedLevel = 9;
        Hud.DisplayLevelComplete();
        Play(1.5f);
        Assert.False(Hud.rateUsScreen.activeSelf);
    }

    [Fact]
    public void FailingLevelTwoClearsItsCarFlag()
    {
        CreateAI ai = Object.FindObjectOfType<CreateAI>();
        // Failing level 2 clears lvl2CarCreated and restores the start marker of Levels[1].
        ai.lvl2CarCreated = true;
        Constants.selectedLevel = 2;
        Hud.DisplayLevelFailed();
        Play(1.05f);
        Assert.False(ai.lvl2CarCreated);
        Assert.True(LevelSpawner.Instance.Levels[1].transform.Find("start").gameObject.activeSelf);
    }

    [Fact]
    public void WastedInWaterShowsTheSameScreensButLeavesTheMissionOn()
    {
        Constants.OnGoingMission = true;
        Hud.DisplayWaterWasted();
        Assert.True(Hud.WastedScreen.activeSelf);
        Assert.False(Hud.Canvases[2].activeSelf);
        Assert.True(Constants.OnGoingMission);
        Assert.False(Constants.levelComplete);
    }

    [Fact]
    public void TheTimerFreezesWhileTheLevelHasEnded()
    {
        // remTime starts at 100 here; the timer holds for 3 s while the level is complete, and
        // after TimerReset one second takes it to 99.
        Constants.selectedLevel = 1;
        Hud.DisplayLevelComplete();
        Hud.StartCoroutine(Hud.timer());
        Play(3);
        Assert.Equal(100, Hud.remTime);
        Hud.TimerReset();
        Play(1.05f);
        Assert.Equal(99, Hud.remTime);
    }

    [Fact]
    public void CoinsAdditionShowsAPanelOnlyForItsThreeAmounts()
    {
        MainMenuScript menu = MainMenuScript.Instance;
        GameObject[] panels = { menu.Purchased1, menu.Purchased2, menu.Purchased3 };
        // 1234 still adds cash but matches none of the three pack amounts, so no panel shows.
        Data.CoinsAddition(1234);
        Assert.Equal(1234, GameData.GetCash());
        Assert.DoesNotContain(panels, p => p.activeSelf);
        Data.CoinsAddition(5000);
        Data.CoinsAddition(500000);
        Assert.Equal(new[] { menu.Purchased1, menu.Purchased3 }, panels.Where(p => p.activeSelf));
    }

    [Fact]
    public void NextStopsAtLevelTen()
    {
        // Level 10 is the last, so next leaves selectedLevel at 10.
        Constants.selectedLevel = 10;
        Hud.onNextPressed();
        Assert.Equal(10, Constants.selectedLevel);
    }

    [Fact]
    public void WithNoEyeColourBoughtTheFirstEyeMaterialIsWorn()
    {
        // With no eye colour bought, leaving the eyes tab resets the preview to EyeColour1, and
        // closing the store puts EyeColour1 back on the player even after its materials were
        // swapped for eyes[3].
        Hud.OnStoreBtnPressed();
        Hud.Store_EyeSelectBtn(3);
        Hud.OnArmoryBtnPressed();
        Assert.Equal("EyeColour1", Preview().eye.materials[0].name);

        SkinnedMeshRenderer eye = Hud.Player.GetComponent<ActivePlayerMasks>().eye;
        eye.materials = Preview().eye.materials.Select(m => Preview().eyes[3]).ToArray();
        Hud.OnStoreBackBtn();
        Assert.Equal("EyeColour1", eye.materials[0].name);
    }

    [Fact]
    public void NoRewardWhenNoVideoIsReady()
    {
        // With Unity Ads not ready neither video pays or shows a panel, so cash stays 0.
        Advertisement.ready = false;
        Hud.ShowRewardedVideo();
        Hud.ShowVideoToDoubleReward();
        Assert.Equal(0, GameData.GetCash());
        Assert.False(MainMenuScript.Instance.CashEarnedPanel.activeSelf || Hud.DoubleRewardEarnedPanel.activeSelf);
    }

    [Fact]
    public void ShotsThatMissHitNothing()
    {
        // With the enemy disabled nothing is hit: both hit points stay at Vector3.zero and no
        // bullet turns toward a target.
        GameObject.Find("Enemy").SetActive(false);
        Hud.PistolShootBtnPressed();
        Hud.OnSpearAttackBtnPressed();
        Hud.BazookaShootBtnPressed();
        Assert.Equal(Vector3.zero, Hud.SpearHitPoint);
        Assert.Equal(Vector3.zero, Hud.RPGHitPoint);
        Assert.DoesNotContain(Lines, l => l.Contains("turned to"));
    }
}
