using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The world, the saved values and the ad networks are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the game on the example's scene, past its first frame, and keeps
/// the lines the engine stand-in reports. A script exception fails the test.
/// </summary>
public abstract class SceneTest : System.IDisposable
{
    protected readonly List<string> Lines = new List<string>();
    protected Hudscript Hud;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Chartboost.cached.Clear();
        AppLovin.preloaded = false;
        AdMob.ready = Advertisement.ready = Vungle.ready = true;
        // A new run of the app: the interstitials' first-visit and alternation flags start afresh.
        foreach (string flag in new[] { "firstTimeOnMainMenu", "firstEnd" })
        {
            typeof(ChartBoostGeneric).GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        }
        Constants.selectedLevel = 0;
        Constants.OnGoingMission = Constants.levelComplete = false;
        GameData.LevelUpTemp = 0;
        Engine.SceneLoader = null;
        Engine.Reported += Lines.Add;
        NewRun();
    }

    // A fresh scene with the saved values kept.
    protected void NewRun()
    {
        Engine.Clear();
        Scene.Build();
        Engine.Step(Engine.FrameTime);
        Hud = Hudscript.Instance;
    }

    public void Dispose()
    {
        Engine.Reported -= Lines.Add;
        Assert.DoesNotContain(Lines, line => line.StartsWith("exception"));
    }

    protected static void Play(float seconds) { Engine.Play(seconds); }

    // The object is shown (or hidden) just after the given seconds of play, and not before.
    protected static void ChangesAfter(float seconds, GameObject g, bool shown = true)
    {
        Play(seconds - 0.05f);
        Assert.NotEqual(shown, g.activeSelf);
        Play(0.1f);
        Assert.Equal(shown, g.activeSelf);
    }

    protected List<string> Ads() { return Lines.Where(line => line.StartsWith("ad ")).ToList(); }

    protected static Animator PlayerAnimator() { return Hudscript.Instance.Player.GetComponent<Animator>(); }

    protected static ChangeMasks Preview() { return Object.FindObjectOfType<ChangeMasks>(); }
}
