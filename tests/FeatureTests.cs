/*
 * Drives each player-facing feature through the calls a button tap or the engine would make, then
 * checks the scene objects, saved values, report lines and animator triggers that follow. Every
 * test reaches the heads-up display through Hud, advances game time with Play, and reads effects
 * from Lines, Ads and PlayerAnimator. Timed behaviour is checked on both sides of its delay, for
 * example at 0.95 s and again at 1.05 s, so a changed delay or a changed reaction to
 * Time.timeScale fails a test. Several tests set PlayerPrefs or GameData first, because the code
 * under test reads saved state rather than taking arguments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Gun = MeleeShooterController.GunEquipped;

/// <summary>
/// One test for each thing the game does, driven as a tap or the engine drives it.
/// </summary>
public class FeatureTests : SceneTest
{
    [Fact]
    public void StartUpShowsSavedCashAndDataOutlivesASceneLoad()
    {
        // Captured before the load so the later Assert.Same can prove the same Data object
        // outlives the scene change.
        Data data = Data.Instance;
        PlayerPrefs.SetInt("Cash", 700);
        GameData.LevelUpTemp = 4;
        // A slowed time scale left over from an earlier screen; the load is expected to put it
        // back to 1.
        Time.timeScale = 0.2f;
        // Scene loads are routed to Scene.Build, so LoadScene builds a fresh scene inside the
        // test, and one frame step lets its start-up code run.
        Engine.SceneLoader = name => Scene.Build();
        SceneManager.LoadScene("LoadingScene");
        Engine.Step(Engine.FrameTime);

        Hudscript hud = Hudscript.Instance;
        // A different Hudscript instance proves the scene was rebuilt rather than reused.
        Assert.NotSame(Hud, hud);
        Assert.Same(data, Data.Instance);
        // Both texts come from the saved values set above: cash 700 and level-up 4.
        Assert.Equal("700", hud.CashText.text);
        Assert.Equal("4", hud.LevelUpText.text);
        Assert.Equal(1, Time.timeScale);
        Assert.Same(LevelSpawner.Instance.Player, hud.Player);
    }

    [Fact]
    public void MeleeAttacksFireOneTriggerEachAndBlockForHalfASecond()
    {
        Animator animator = PlayerAnimator();
        // Each round presses four attacks, but the kick pressed straight after the punch falls
        // inside the punch's half-second block and adds no trigger; the other three are 0.5 s
        // apart, so 40 rounds give 3 × 40 = 120 triggers.
        for (int i = 0; i < 40; i++)
        {
            Hud.OnPunchBtnPressed();
            Hud.OnKickBtnPressed();
            Play(0.5f);
            Hud.OnKickBtnPressed();
            Play(0.5f);
            Hud.OnSwordBtnPressed();
            Play(0.5f);
        }
        Assert.Equal(120, animator.triggers.Count);
        // The pattern bounds the variant numbers, and the Contains checks show the highest kick
        // and sword variants are reached within the 40 picks of each.
        Assert.All(animator.triggers, t => Assert.Matches("^(Punch[1-7]|Kick[1-5]|Sword[1-3])$", t));
        Assert.Contains("Kick5", animator.triggers);
        Assert.Contains("Sword3", animator.triggers);

        // Sword select swaps the melee control set and shows the hand sword; punch select reverses
        // all three states.
        Hud.OnSwordSelectBtn();
        Assert.True(Hud.MeleeWeaponControls.activeSelf && Hud.HandSword.activeSelf);
        Assert.False(Hud.MeleeCombatControls.activeSelf);
        Hud.OnPunchSelectBtn();
        Assert.False(Hud.MeleeWeaponControls.activeSelf || Hud.HandSword.activeSelf);
        Assert.True(Hud.MeleeCombatControls.activeSelf);
    }

    [Fact]
    public void WalkingIntoAPickUpOffersItAndTheActionButtonEquipsIt()
    {
        MeleeShooterController shooter = MeleeShooterController.Instance;
        Collider player = Hud.Player.GetComponent<Collider>();
        GameObject pistol = GameObject.Find("PistolPickup");
        // An enemy entering the trigger must not offer the pickup; only the player's collider
        // does.
        pistol.GetComponent<TriggerDetection>().OnTriggerEnter(GameObject.Find("Enemy").GetComponent<Collider>());
        Assert.False(Hud.ActionBtn.activeSelf);

        pistol.GetComponent<TriggerDetection>().OnTriggerEnter(player);
        Assert.True(Hud.ActionBtn.activeSelf);
        // Equipping hides both the pickup and the action button, so the same pickup cannot be
        // taken twice.
        Hud.OnActionBtnPressed();
        Assert.Equal(Gun.Pistol, shooter.PlayerHasGun);
        Assert.True(shooter.hasGun);
        Assert.False(pistol.activeSelf || Hud.ActionBtn.activeSelf);

        // A melee pickup replaces the gun: hasGun turns false and hasMeleeWeapon true, while both
        // are read alongside PlayerHasGun.
        GameObject bat = GameObject.Find("BatPickup");
        bat.GetComponent<TriggerDetection>().OnTriggerEnter(player);
        Hud.OnActionBtnPressed();
        Assert.Equal(Gun.Bat, shooter.PlayerHasGun);
        Assert.True(shooter.hasMeleeWeapon);
        Assert.False(shooter.hasGun || bat.activeSelf);
    }

    [Fact]
    public void AimingShowsOnlyTheEquippedWeaponsShootButton()
    {
        MeleeShooterController.Instance.PlayerHasGun = Gun.Rifle;
        // All shoot and attack buttons the aim toggle manages; exactly one, matching PlayerHasGun,
        // may be active while aiming.
        GameObject[] buttons = { Hud.PistolShootBtn, Hud.RifleShootBtn, Hud.BazookaShootBtn, Hud.SpearAttackBtn, Hud.Ak47ShootBtn, Hud.Ar15ShooBtn, Hud.HavyShootBtn, Hud.BullpupShootBtn };
        Hud.OnAimButtonPressed();
        Assert.True(MeleeShooterController.Instance.aiming);
        Assert.Equal(new[] { Hud.RifleShootBtn }, buttons.Where(b => b.activeSelf));
        Assert.False(Hud.InventoryBtn.activeSelf);

        // A second press turns aiming off, hiding every shoot button and bringing the inventory
        // button back.
        Hud.OnAimButtonPressed();
        Assert.DoesNotContain(buttons, b => b.activeSelf);
        Assert.True(Hud.InventoryBtn.activeSelf);
    }

    [Fact]
    public void EachWeaponShootsAsItShould()
    {
        // The hit point (0, 1, 9.5) comes from the scene's enemy; RuleTests shows hit points stay
        // at Vector3.zero once that enemy is disabled.
        Hud.PistolShootBtnPressed();
        Assert.Contains("play MichealOutfits0/Gun/muzzleFlash0", Lines);
        Assert.True(SoundManager.Instance.pistolShoot.isPlaying);
        Assert.Contains("NormalBullet(Clone) turned to (0, 1, 9.5)", Lines);
        Assert.True(Object.FindObjectOfType<EnemyAI>().isPissed);
        Assert.Equal("PistolShoot", PlayerAnimator().triggers.Last());

        // Two quick presses spawn one missile, since a reload gap follows each shot; after one
        // second of play a third press raises the count to 2.
        Hud.BazookaShootBtnPressed();
        Hud.BazookaShootBtnPressed();
        Assert.Single(Lines, l => l.StartsWith("spawned RpgMissile"));
        Assert.Equal(new Vector3(0, 1, 9.5f), Hud.RPGHitPoint);
        Play(1);
        Hud.BazookaShootBtnPressed();
        Assert.Equal(2, Lines.Count(l => l.StartsWith("spawned RpgMissile")));

        // Holding the rifle for 0.5 s fires repeatedly; the range 4 to 12 allows for frame timing,
        // and the unchanged count after release shows firing stops on button up.
        Hud.RifleShootBtnDown();
        Play(0.5f);
        Hud.RifleShootBtnUp();
        int shots = Lines.Count(l => l.StartsWith("spawned NormalBullet"));
        Assert.InRange(shots, 4, 12);
        Play(0.5f);
        Assert.Equal(shots, Lines.Count(l => l.StartsWith("spawned NormalBullet")));

        Hud.OnBatAttackBtnPressed();
        // The bat picks one of two attack triggers, so either name passes.
        Assert.Matches("^BatAttack2?$", PlayerAnimator().triggers.Last());
        Assert.True(SoundManager.Instance.batSwing.isPlaying);

        Hud.OnSpearAttackBtnPressed();
        Assert.Equal(new Vector3(0, 1, 9.5f), Hud.SpearHitPoint);
        Assert.Equal("SpearThrow", PlayerAnimator().triggers.Last());
    }

    [Fact]
    public void CompletingTheFurthestLevelAdvancesPaysAndAsksForARating()
    {
        // The selected level equals the saved current level 3, so this counts as the furthest
        // level and progress moves to 4.
        GameData.SetCurrentLevel(3);
        Constants.selectedLevel = 3;
        Hud.DisplayLevelComplete();
        Assert.Equal(4, GameData.GetCurrentLevel());
        // The complete screen is expected to change state after 0.2 s of play.
        ChangesAfter(0.2f, Hud.levelCompleteScreen);
        // Levels[3] is level 4 by zero-based index; the level just finished, Levels2, must be the
        // only object destroyed.
        Assert.True(LevelSpawner.Instance.Levels[3].activeSelf);
        Assert.Equal("destroyed Levels2", Assert.Single(Lines, l => l.StartsWith("destroyed")));
        // 150 is the whole balance because no cash was saved before, so the reward for the level
        // is 150.
        Assert.Equal(150, GameData.GetCash());
        Assert.Equal("150", Hud.CashText.text);
        Assert.False(Hud.rateUsScreen.activeSelf);
        // The rate prompt follows after a further 0.8 s, since level 3 is one of the prompting
        // levels.
        Play(0.8f);
        Assert.True(Hud.rateUsScreen.activeSelf);
        Hud.onNextPressed();
        Assert.Equal(4, Constants.selectedLevel);
    }

    [Fact]
    public void FailingALevelSlowsDownShowsTheScreenAndResetsTheLevel()
    {
        LevelSpawner spawner = LevelSpawner.Instance;
        // Level 1's start marker and its minimap icon are hidden first, so the reset has something
        // to restore.
        GameObject start = spawner.Levels[0].transform.Find("start").gameObject;
        start.SetActive(false);
        start.GetComponent<bl_MiniMapItem>().HideItem();
        // The cars level 1 expects to be destroyed must all end hidden, minimap icons included.
        GameObject[] cars = Object.FindObjectOfType<MissionManager>().lvl1.ToBeDestroyedCars;
        Constants.selectedLevel = 1;

        Hud.DisplayLevelFailed();
        // Failing slows time to 0.2 at once; the failed screen follows one second later.
        Assert.Equal(0.2f, Time.timeScale);
        ChangesAfter(1, Hud.levelFailedScreen);
        Assert.True(spawner.Levels[1].activeSelf);
        Assert.All(cars, car => Assert.False(car.activeSelf || car.GetComponent<bl_MiniMapItem>().Icon.activeSelf));
        Assert.True(start.activeSelf && start.GetComponent<bl_MiniMapItem>().Icon.activeSelf);
    }

    [Fact]
    public void WastedStopsGameplayAndLoadsAfterARealSecond()
    {
        SoundManager.Instance.GameplaySound.Play();
        Constants.OnGoingMission = true;
        Hud.DisplayWasted();
        Assert.False(SoundManager.Instance.GameplaySound.isPlaying);
        Assert.False(Hud.gamePlayControls.activeSelf || Hud.HudItems.activeSelf);
        // Of the HUD canvases only the first stays visible, carrying the wasted screen.
        Assert.False(Hud.Canvases[1].activeSelf || Hud.Canvases[2].activeSelf);
        Assert.True(Hud.Canvases[0].activeSelf && Hud.WastedScreen.activeSelf);
        Assert.Equal(0.2f, Time.timeScale);
        // Wasted ends the mission and marks the level as done; the water variant in RuleTests
        // leaves the mission flag on.
        Assert.False(Constants.OnGoingMission);
        Assert.True(Constants.levelComplete);
        // Time runs at 0.2 here, yet per the test name the dummy loading screen follows one real
        // second, unaffected by the time scale.
        ChangesAfter(1, Hud.DummyLoading);
    }

    [Fact]
    public void TheMissionTimerCountsDownTicksAndEndsInTimesUp()
    {
        AudioSource ticking = SoundManager.Instance.ClockTickingSound;
        // With 12 s total, one second leaves 11 and a bar of 11/12 ≈ 0.917 with no ticking; two
        // more seconds leave 9 and the clock ticks; nine more reach 0, stopping the ticking and
        // hiding the HUD.
        Hud.totalTime = Hud.remTime = 12;
        Hud.StartCoroutine(Hud.timer());
        Play(1);
        Assert.Equal(11, Hud.remTime);
        Assert.Equal(11 / 12f, Hud.timeBar.fillAmount, 3);
        Assert.False(ticking.isPlaying);
        Play(2);
        Assert.True(ticking.isPlaying);
        Play(9);
        Assert.Equal(0, Hud.remTime);
        Assert.False(ticking.isPlaying || Hud.HudItems.activeSelf);
        // The times-up screen appears 2 s after the count reaches zero.
        ChangesAfter(2, Hud.timesUpScreen);

        // TimerReset puts remTime back to totalTime and undoes the times-up screen.
        Hud.TimerReset();
        Assert.False(Hud.timesUpScreen.activeSelf);
        Assert.True(Hud.HudItems.activeSelf);
        Assert.Equal(12, Hud.remTime);
    }

    [Fact]
    public void ThePauseMenuStopsAndResumesPlayAndLeavesTheLevel()
    {
        GameObject miniMap = Object.FindObjectOfType<GameUI>().panels.miniMap;
        SoundManager.Instance.GameplaySound.Play();
        // Pause freezes time completely at scale 0 and hides the minimap, the controls and the
        // music.
        Hud.OnPausePressed();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Hud.pauseScreen.activeSelf);
        Assert.False(miniMap.activeSelf || Hud.gamePlayControls.activeSelf || SoundManager.Instance.GameplaySound.isPlaying);

        // Cleared here to show that resume turns the AI back on only after about one second: still
        // off at 0.95 s, on by 1.05 s.
        Hudscript.enableAI = false;
        Hud.OnResumePressed();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Hud.pauseScreen.activeSelf);
        Assert.True(miniMap.activeSelf && Hud.gamePlayControls.activeSelf);
        Play(0.95f);
        Assert.False(Hudscript.enableAI);
        Play(0.1f);
        Assert.True(Hudscript.enableAI);

        Hud.OnDonePressed();
        Assert.False(Hud.missionDetailsScreen.activeSelf);
        // Menu, next and retry each leave the level: next moves selectedLevel from 4 to 5, retry
        // restores the 0.2 time scale to 1, and exactly two of these calls load LoadingScene.
        Hud.onMenuPressed();
        Assert.True(Hud.DummyMenuLoading.activeSelf);
        Constants.selectedLevel = 4;
        Hud.onNextPressed();
        Assert.Equal(5, Constants.selectedLevel);
        Time.timeScale = 0.2f;
        Hud.onRetryPressed();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Lines.Count(l => l == "load scene LoadingScene"));
    }

    [Fact]
    public void RateUsYesOpensTheMarketAndIsRemembered()
    {
        // No and Later both close the prompt without recording a rating, so status stays 0 and it
        // can show again; Yes opens the store page for this app and sets status 1, after which the
        // prompt stays hidden.
        Hud.rateUsDisplay();
        Hud.onRateUsNo();
        Assert.False(Hud.rateUsScreen.activeSelf);
        Hud.rateUsDisplay();
        Hud.onRateUsLater();
        Assert.Equal(0, GameData.GetRateUsStatus());
        Hud.rateUsDisplay();
        Assert.True(Hud.rateUsScreen.activeSelf);
        Hud.onRateUsYes();
        Assert.Contains("open url market://details?id=" + Application.identifier, Lines);
        Assert.Equal(1, GameData.GetRateUsStatus());
        Hud.rateUsDisplay();
        Assert.False(Hud.rateUsScreen.activeSelf);
    }

    [Fact]
    public void TheHealthBarFollowsHealthAndTheHeartbeatPlaysWhenLow()
    {
        AudioSource heart = SoundManager.Instance.HeartBeatSound;
        // Health maps onto the bar as value / 100, so 45 gives 0.45; the heartbeat plays at 20 but
        // not at 45 and stops at 0, so it marks low but living health only.
        Hud.UpdateHealthBar(45);
        Assert.Equal(0.45f, Hud.healthBar.fillAmount, 3);
        Assert.False(heart.isPlaying);
        Hud.UpdateHealthBar(20);
        Assert.True(heart.isPlaying);
        Hud.UpdateHealthBar(0);
        Assert.False(heart.isPlaying);
    }

    [Fact]
    public void AStealthAttackHidesThePlayerForTwoRealSeconds()
    {
        GameObject player = Hud.Player;
        Hud.StealthBtn.SetActive(true);
        // Slowed time checks that the two-second hide counts real seconds, per the test name.
        Time.timeScale = 0.2f;
        Hud.OnStealthAttackClicked();
        Assert.False(player.activeSelf || Hud.StealthBtn.activeSelf || Hud.gamePlayControls.activeSelf);
        // The player comes back after 2 s, and the gameplay controls with it.
        ChangesAfter(2, player);
        Assert.True(Hud.gamePlayControls.activeSelf);
    }

    [Fact]
    public void ARespawnBringsBackGameplayAndBlinksThePlayer()
    {
        Hud.levelFailedScreen.SetActive(true);
        Hud.PlayerRespawn();
        Assert.False(Hud.levelFailedScreen.activeSelf);
        Assert.True(SoundManager.Instance.GameplaySound.isPlaying && Hud.HudItems.activeSelf);
        // Right after respawn every player mesh is off, the start of the blink.
        Assert.All(Hud.PlayerMesh, mesh => Assert.False(mesh.enabled));
        Play(4.1f);
        // Over 4.1 s the blink turns PlayerMesh3 off 10 times and ends with all meshes back on.
        Assert.Equal(10, Lines.Count(l => l == "MichealOutfits0/PlayerMesh3 renderer off"));
        Assert.All(Hud.PlayerMesh, mesh => Assert.True(mesh.enabled));
    }

    [Fact]
    public void AMissionHintShowsForTenSeconds()
    {
        Hud.DisplayMissionHint("Find the car");
        Assert.True(Hud.MissionHintBG.activeSelf);
        Assert.Equal("Find the car", Hud.MissionHint.text);
        // The hint stays up for ten seconds; the false argument expects it to turn off then.
        ChangesAfter(10, Hud.MissionHintBG, false);
    }

    [Fact]
    public void TheInventoryLocksWhatIsNotOwnedAndEquipsWhatIsSelected()
    {
        // Only the pistol is owned, so its lock is hidden while the rifle and bullpup locks show.
        GameData.SetPistolStatus();
        Hud.OnInventoryBtnPressed();
        Assert.True(Hud.InventoryUI.activeSelf);
        // Opening the inventory slows time to 0.2 and mutes audio; selecting a weapon or going
        // back restores both to 1.
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Hud.PistolLockedBtn.activeSelf);
        Assert.True(Hud.RifleLockedBtn.activeSelf && Hud.BullpupLockedBtn.activeSelf);

        Hud.OnRifleSelectBtn();
        Assert.Equal(Gun.Rifle, MeleeShooterController.Instance.PlayerHasGun);
        Assert.False(Hud.InventoryUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);

        Hud.OnInventoryBtnPressed();
        Hud.OnInventoryBackBtnPressed();
        Assert.False(Hud.InventoryUI.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ClosingTheStorePutsTheStoredLookOnThePlayer()
    {
        // Saved look: character 2, outfit 3, mask 5, eye material 2 and 900 cash, which closing
        // the store must apply to the player.
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        GameData.SetOutfitEquipped(3);
        GameData.SetMaskEquipped(5);
        GameData.SetEyesMaterial(2);
        GameData.SetCash(900);
        GameObject miniMap = Object.FindObjectOfType<GameUI>().panels.miniMap;

        Hud.OnStoreBtnPressed();
        Assert.True(Hud.StoreCam.enabled && Hud.ArmoryPanel.activeSelf && Hud.StoreObject.activeSelf);
        Assert.False(Hud.Canvases.Any(c => c.activeSelf) || miniMap.activeSelf || Hud.missionDetailsScreen.activeSelf);
        Assert.Equal(0, AudioListener.volume);

        Hud.OnStoreBackBtn();
        // Outfit and mask numbers are one-based: outfit 3 is TrevorOutfits[2] and mask 5 is
        // Masks[4], the only active mask.
        GameObject player = LevelSpawner.Instance.TrevorOutfits[2];
        ActivePlayerMasks look = player.GetComponent<ActivePlayerMasks>();
        Assert.True(player.activeSelf);
        Assert.False(LevelSpawner.Instance.MichealOutfits[0].activeSelf);
        Assert.Same(player, Hud.Player);
        Assert.Same(player.transform, PlayerCamera.Instance.target);
        Assert.Equal(new[] { look.Masks[4] }, look.Masks.Where(m => m.activeSelf));
        Assert.Equal("EyeColour2", look.eye.materials[0].name);
        Assert.True(Hud.Canvases.All(c => c.activeSelf) && miniMap.activeSelf && Hud.missionDetailsScreen.activeSelf);
        Assert.False(Hud.StoreCam.enabled || Hud.StoreObject.activeSelf);
        // Each system that follows the player, the minimap, the camera and the guide line with its
        // origin, must point at the newly shown body.
        Assert.Same(player.transform, Object.FindObjectOfType<bl_MiniMap>().Target);
        Assert.Same(player, DrawLine.Instance.Player);
        Assert.Same(look.Origin, DrawLine.Instance._origin);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("900", Hud.CashText.text);
    }

    [Fact]
    public void EachStoreTabShowsItsPanelAndThePreviewOfWhatIsStored()
    {
        Hud.OnStoreBtnPressed();
        // Stored picks set after the store opened: mask 2 is Masks[1], the rifle is weapons[2],
        // outfit 5 is MichealOutfits[4]; the tab switch re-reads them into the preview.
        GameData.SetMaskEquipped(2);
        GameData.SetRifleEquipped();
        GameData.SetOutfitEquipped(5);
        // A buy button left on must be hidden by the tab switch.
        Hud.pistolBuyBtn.SetActive(true);
        GameObject[] panels = { Hud.ArmoryPanel, Hud.OutfitsPanel, Hud.StatsPanel, Hud.EyesPanel };

        // Each tab leaves exactly its own panel of the four active.
        Hud.OnEyesBtnPressed();
        Assert.Equal(new[] { Hud.EyesPanel }, panels.Where(p => p.activeSelf));
        Assert.Equal(new[] { Preview().Masks[1] }, Preview().Masks.Where(m => m.activeSelf));
        Assert.Equal(new[] { Preview().weapons[2] }, Preview().weapons.Where(w => w.activeSelf));
        Assert.True(Hud.storePlayer.MichealOutfits[4].activeSelf);
        Assert.False(Hud.pistolBuyBtn.activeSelf);
        Hud.OnStatsBtnPressed();
        Assert.Equal(new[] { Hud.StatsPanel }, panels.Where(p => p.activeSelf));
        Hud.OnOutfitsBtnPressed();
        Assert.Equal(new[] { Hud.OutfitsPanel }, panels.Where(p => p.activeSelf));
        Hud.OnArmoryBtnPressed();
        Assert.Equal(new[] { Hud.ArmoryPanel }, panels.Where(p => p.activeSelf));
    }

    [Fact]
    public void TheArmoryPreviewsEachWeaponAndSellsIt()
    {
        Hud.OnStoreBtnPressed();
        GameObject[] buy = { Hud.batBuyBtn, Hud.pistolBuyBtn, Hud.rifleBuyBtn, Hud.bazookaBuyBtn, Hud.spearBuyBtn, Hud.swordBuyBtn, Hud.axeBuyBtn, Hud.hammerBuyBtn, Hud.crowbarBuyBtn, Hud.ak47BuyBtn, Hud.bullpupBuyBtn, Hud.havyBuyBtn, Hud.ar15BuyBtn };
        // Values 1 to 13 map one to one onto weapons[value − 1] and onto the buy buttons in the
        // array's order.
        for (int value = 1; value <= 13; value++)
        {
            Hud.Store_WeaponSelectBtn(value);
            Assert.Equal(new[] { Preview().weapons[value - 1] }, Preview().weapons.Where(w => w.activeSelf));
            Assert.Equal(new[] { buy[value - 1] }, buy.Where(b => b.activeSelf));
        }

        Hud.OnPistolBuyBtnPressed();
        Assert.True(Hud.pistolBuyPanel.activeSelf);
        Hud.OnPistolBuyPanelBackBtn();
        Assert.False(Hud.pistolBuyPanel.activeSelf);
        GameData.SetCash(500);
        // 500 − 400 = 100: a confirmed purchase deducts the price, marks the weapon owned and
        // equips it; the AK-47 at 100 then shows a price equal to the balance is accepted.
        Hud.OnPistolConfirmBtnPressed(400);
        Assert.Equal(1, GameData.GetPistolStatus());
        Assert.Equal(1, GameData.GetPistolEquipped());
        Assert.Equal(100, GameData.GetCash());
        Hud.OnAK47ConfirmBtnPressed(100);
        Assert.Equal(1, GameData.GetAk47Status());
        // Reselecting the owned pistol shows equip instead of buy, with no can't-buy warning.
        Hud.Store_WeaponSelectBtn(2);
        Assert.True(Hud.pistolEquipBtn.activeSelf);
        Assert.False(Hud.pistolBuyBtn.activeSelf || Hud.CantBuy.activeSelf);
    }

    [Fact]
    public void OutfitsArePreviewedOnTheCurrentCharacterBoughtAndEquipped()
    {
        // Character 3 previews outfits on FranklinOutfits, where shirt 2 is index 1.
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        Hud.OnStoreBtnPressed();
        Hud.Store_ShirtSelectBtn(2);
        Assert.True(Hud.storePlayer.FranklinOutfits[1].activeSelf);
        Assert.True(Hud.OpenShirtBuyBtn.activeSelf && Hud.open_purchasePanelBuyBtn.activeSelf);

        GameData.SetCash(300);
        // 300 − 200 leaves 100, and the equip button replaces buy.
        Hud.OnOpenShirtPurchaseBtnPressed(200);
        Assert.Equal(1, GameData.GetOpenShirt());
        Assert.Equal(100, GameData.GetCash());
        Assert.True(Hud.open_equipBtn.activeSelf);
        // Equipping stores the shirt as outfit number 2.
        Hud.OnOpenShirtEquipped();
        Assert.Equal(2, GameData.GetOutfitEquipped());
        Assert.True(Hud.openShirt_equippedText.activeSelf);

        // Selecting shirt 1 hides the open shirt's buy button.
        Hud.Store_ShirtSelectBtn(1);
        Assert.False(Hud.OpenShirtBuyBtn.activeSelf);
    }

    [Fact]
    public void MasksAndAccessoriesShareOneSlot()
    {
        Hud.OnStoreBtnPressed();
        // Mask 6 previews Masks[5] alone and shows its buy buttons.
        Hud.Store_MaskSelectBtn(6);
        Assert.Equal(new[] { Preview().Masks[5] }, Preview().Masks.Where(m => m.activeSelf));
        Assert.True(Hud.devilBuyBtn.activeSelf && Hud.devil_purchasePanelBuyBtn.activeSelf);

        GameData.SetCash(50);
        // A price equal to the balance, 50, is accepted and leaves 0.
        Hud.OnDevilMaskPurchaseBtnPressed(50);
        Assert.Equal(1, GameData.GetDevilMask());
        Assert.Equal(0, GameData.GetCash());
        Hud.OnDevilMaskEquipped();
        Assert.Equal(6, GameData.GetMaskEquipped());
        // Shades share the mask slot as number 10, replacing the devil mask's 6.
        Hud.OnShadesEquipped();
        Assert.Equal(10, GameData.GetMaskEquipped());
    }

    [Fact]
    public void AnEyeColourIsPreviewedBoughtAndWorn()
    {
        Hud.OnStoreBtnPressed();
        // Eye 3 previews the material EyeColour3 and opens its buy panel.
        Hud.Store_EyeSelectBtn(3);
        Assert.Equal("EyeColour3", Preview().eye.materials[0].name);
        Assert.True(Hud.Eyes3BuyPanel.activeSelf && Hud.eye3_purchasePanelBuyBtn.activeSelf);

        GameData.SetCash(100);
        // Buying stores eye 3 as worn; equipping 4 then 3 shows the last eye equipped is the one
        // the player wears after the store closes.
        Hud.OnEye3ConfirmBtnPressed(100);
        Assert.Equal(3, GameData.GetEyesMaterial());
        Assert.True(Hud.eye3_equipBtn.activeSelf);
        Hud.OnEye4Equipped();
        Assert.Equal(4, GameData.GetEyesMaterial());
        Hud.OnEye3Equipped();
        Hud.OnStoreBackBtn();
        Assert.Equal("EyeColour3", Hud.Player.GetComponent<ActivePlayerMasks>().eye.materials[0].name);
    }

    [Fact]
    public void RewardedVideosPayReviveOrDouble()
    {
        // With no revive pending, a rewarded video pays 300 cash and shows the cash panel.
        Hud.ShowRewardedVideo();
        Assert.Equal(300, GameData.GetCash());
        Assert.True(MainMenuScript.Instance.CashEarnedPanel.activeSelf);

        PlayerHealthController health = Hud.Player.GetComponent<PlayerHealthController>();
        EnemyAI enemy = Object.FindObjectOfType<EnemyAI>();
        health.isDead = true;
        health.power = 0;
        enemy.enabled = false;
        Hud.RevivePanel.SetActive(true);
        // A pending revive flag and the open revive panel make the same call revive instead: flag
        // cleared, power 100, full bar, enemy re-enabled, and cash still 300.
        PlayerPrefs.SetInt("Revive", 1);
        Hud.ShowRewardedVideo();
        Assert.Equal(0, PlayerPrefs.GetInt("Revive"));
        Assert.False(health.isDead || Hud.RevivePanel.activeSelf);
        Assert.Equal(100, health.power);
        Assert.Equal(1, Hud.healthBar.fillAmount);
        Assert.Equal("revived", PlayerAnimator().triggers.Last());
        Assert.True(enemy.enabled && Constants.OnGoingMission);
        Assert.Equal(300, GameData.GetCash());

        health.isDead = true;
        // This call also clears the dead flag directly.
        Data.RewardedAdWatchedContinue();
        Assert.False(health.isDead);

        Hud.levelCompleteScreen.SetActive(true);
        // From the complete screen the video adds 1000, taking cash from 300 to 1300, and swaps
        // the screen for the reward panel.
        Hud.ShowVideoToDoubleReward();
        Assert.Equal(1300, GameData.GetCash());
        Assert.False(Hud.levelCompleteScreen.activeSelf);
        Assert.True(Hud.DoubleRewardEarnedPanel.activeSelf);
    }

    [Fact]
    public void PurchasesAddCashAndRemoveAds()
    {
        MainMenuScript menu = MainMenuScript.Instance;
        // 20000 is one of the three amounts that show a panel, here Purchased2; RuleTests maps
        // 5000 and 500000 to Purchased1 and Purchased3.
        Data.CoinsAddition(20000);
        Assert.Equal(20000, GameData.GetCash());
        Assert.True(menu.Purchased2.activeSelf);
        Assert.False(menu.Purchased1.activeSelf || menu.Purchased3.activeSelf);

        // Unlocking everything also removes ads: the flag is saved and the banner removed.
        Data.UnlockAllPurchased();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Contains("ad AdMob banner removed", Lines);
    }

    [Fact]
    public void TheGameTypeMenuUnlocksFreeModeForGood()
    {
        GameTypeMain menu = Object.FindObjectOfType<GameTypeMain>();
        Assert.False(menu.btnFreeMode.activeSelf);
        Assert.True(menu.btnFreeModeVideo.activeSelf);
        // The video unlocks free mode; NewRun then shows the unlock survives a fresh run, with the
        // video button gone.
        menu.BtnFreeModeVideo();
        Assert.True(menu.btnFreeMode.activeSelf);

        NewRun();
        menu = Object.FindObjectOfType<GameTypeMain>();
        Assert.True(menu.btnFreeMode.activeSelf);
        Assert.False(menu.btnFreeModeVideo.activeSelf);
        menu.BtnFreeMode();
        Assert.Contains("load scene FreeModeScene", Lines);
        // Challenge mode swaps the game type panel for level selection; Back returns to item
        // selection.
        menu.BtnChallengeMode();
        Assert.True(menu.LeveSelectionPanel.activeSelf);
        Assert.False(menu.GameTypePanel.activeSelf);
        menu.BtnBack();
        Assert.True(menu.ItemSelectionPanel.activeSelf);
    }

    [Fact]
    public void EachOpeningOfAScreenShowsOneInterstitialAfterItsDelay()
    {
        GameObject selection = Object.FindObjectOfType<GameTypeMain>().LeveSelectionPanel;
        // Opening level selection schedules one interstitial one second later, none at 0.95 s and
        // one by 1.05 s; reopening schedules another, this time from AdMob.
        selection.SetActive(true);
        Play(0.95f);
        Assert.Empty(Ads());
        Play(0.1f);
        Assert.Equal(new[] { "ad Chartboost Static" }, Ads());
        selection.SetActive(false);
        selection.SetActive(true);
        Play(1.05f);
        Assert.Equal(new[] { "ad Chartboost Static", "ad AdMob" }, Ads());
    }

    [Fact]
    public void ChangeSongPlaysTheNextTrackAlone()
    {
        AudioSource[] tracks = SoundManager.Instance.CarMusicSound;
        // Each press plays the next track with the rest stopped; one press gives track 1 and three
        // give track 0, so the order wraps after three tracks.
        Hud.ChangeSongBtnPressed();
        Assert.Equal(new[] { tracks[1] }, tracks.Where(t => t.isPlaying));
        Hud.ChangeSongBtnPressed();
        Hud.ChangeSongBtnPressed();
        Assert.Equal(new[] { tracks[0] }, tracks.Where(t => t.isPlaying));
    }

    [Fact]
    public void GuideLinesAndBombDiffuseToggle()
    {
        // The guide line button flips visibility on each press, while the bomb diffuse background
        // follows its argument.
        Hud.OnGuideLineBtn();
        Assert.True(Hud.GuideLines.activeSelf);
        Hud.OnGuideLineBtn();
        Assert.False(Hud.GuideLines.activeSelf);
        Hud.OnBombDiffuseBtn(true);
        Assert.True(Hud.bombDiffuseBg.activeSelf);
        Hud.OnBombDiffuseBtn(false);
        Assert.False(Hud.bombDiffuseBg.activeSelf);
    }

    [Fact]
    public void AchievementsShowTheirPanelAndTheScenesTargets()
    {
        // Unlocking 3 shows only AchievementsPanels[3]; the bazooka achievement in this scene
        // targets 10 kills with reward 0.
        Hud.AchievementUnlocked(3);
        Assert.Equal(new[] { Hud.AchievementsPanels[3] }, Hud.AchievementsPanels.Where(p => p.activeSelf));
        Assert.Equal(10, AchievementManager.Instance.BazookaKillAchievement.BazookaKills);
        Assert.Equal(0, AchievementManager.Instance.BazookaKillAchievement.reward);
    }
}
