using DG.Tweening;
using Invector.vCharacterController.vActions;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity serializes the public reference fields below, so their values come from the scene rather
/// than from this class. Start fills the private cached references, and handlers that dereference
/// sound_m, spawner or m_shooter_control depend on Start having run first.
/// </summary>
public class Hudscript : MonoBehaviour
{

	public GameObject RevivePanel;
	/// <summary>
	/// Receives a copy of the live Player's position and rotation each time the store opens.
	/// </summary>
	public GameObject PreviousPlayer;
	public GameObject DoubleRewardEarnedPanel;
	public GameObject pointToInventory;
	public Text LevelUpText;
	public GameObject bombDiffuseBg;
	public Image BombDiffuseBar;
	/// <summary>
	/// Found once in Start. Only the level-1 failure cleanup in waitForLevelFailed reads it,
	/// through its lvl1.ToBeDestroyedCars list.
	/// </summary>
	private MissionManager m_missionManager;
	public GameObject BombDiffuseBtn;

	public GameObject BananaPickBG;
	public GameObject GuideLines;
	public GameObject PunchImage;
	public GameObject BatImage;
	public GameObject PistolImage;
	public GameObject RifleImage;
	public GameObject BazookaImage;
	public GameObject SpearImage;
	public GameObject SwordImage;
	public GameObject AxeImage;
	public GameObject CrowbarImage;
	public GameObject HammerImage;
	public GameObject Ak47Image;
	public GameObject Ar15Image;
	public GameObject HavyImage;
	public GameObject BullpupImage;
	public GameObject DummyLoading;
	public GameObject StoreBtn;
	/// <summary>
	/// Backing field for Instance. It stays null until the first Instance read searches the scene.
	/// </summary>
	private static Hudscript _instance;
	public Text CashText;
	public GameObject ActionBtn;
	/// <summary>
	/// OnAimButtonPressed shows at most one of these shoot buttons at a time. BatAttackBtn is not
	/// touched by that method.
	/// </summary>
	public GameObject RifleShootBtn, PistolShootBtn, BazookaShootBtn, BatAttackBtn, Ak47ShootBtn, SpearAttackBtn, Ar15ShooBtn, HavyShootBtn, BullpupShootBtn;
	public GameObject bloodStain;
	/// <summary>
	/// PlayerBlinking toggles entries 0 to 3 directly, so this array needs at least four renderers
	/// or the coroutine throws on its first pass.
	/// </summary>
	public SkinnedMeshRenderer[] PlayerMesh;
	public GameObject CashPrefab;
	public GameObject CashTextPrefab;
	public string urlString;
	/// <summary>
	/// Start and TimerReset copy this into remTime, and UpdateTimerBar divides by it. It must be
	/// positive for the bar fill to be meaningful.
	/// </summary>
	public float totalTime = 100f;
	/// <summary>
	/// Divisor in UpdateTimerBar's sibling UpdateHealthBar. Because currentHealth is a float, the
	/// division is done in floating point; 45 health of 100 gives a fill of 0.45.
	/// </summary>
	public int totalHealth = 100;
	public GameObject levelCompleteScreen;
	public GameObject levelFailedScreen;
	public GameObject pauseScreen;
	public GameObject timesUpScreen;

	public GameObject missionDetailsScreen;
	public Text missionDetailText;

	public GameObject rateUsScreen;

	public GameObject gamePlayControls;
	public GameObject HudItems;

	[HideInInspector]
	public GameObject Player;
	public int reward;
	/// <summary>
	/// Added to the saved cash once per completed level, in waitForLevelComplete.
	/// </summary>
	public int levelReward;
	/// <summary>
	/// Seconds left on the level clock. The timer coroutine counts it down by one per scaled
	/// second, and TimerReset restores it to totalTime.
	/// </summary>
	public float remTime;
	public Image timeBar, healthBar;
	SoundManager sound_m;
	public GameObject StealthBtn;
	[HideInInspector]
	public GameObject EnemyToSneakAttack;
	/// <summary>
	/// Set by every Display* end-of-level method and cleared by TimerReset and PlayerRespawn. While
	/// it is true, the timer coroutine idles frame by frame without decrementing remTime.
	/// </summary>
	private bool LevelEnded;
	/// <summary>
	/// Static, so it outlives scene loads. This class only ever sets it to true, one scaled second
	/// after resume.
	/// </summary>
	public static bool enableAI = true;
	/// <summary>
	/// Pauses the countdown in the same way as LevelEnded, but this class never writes to it.
	/// </summary>
	public bool InnerGame;
	private MeleeShooterController m_shooter_control;
	/// <summary>
	/// DisplayWasted and DisplayWaterWasted hide indices 1 and 2, so at least three canvases are
	/// expected. The store toggles every entry.
	/// </summary>
	public GameObject[] Canvases;
	private GameObject mainCamera;
	private LevelSpawner spawner;
	/// <summary>
	/// Shared gate for the punch, kick and sword handlers. Any of them clears it, and
	/// StopAnimations sets it back 0.5 scaled seconds later. Presses in between are ignored, even
	/// across attack types.
	/// </summary>
	private bool CanAnimate = true;
	private PlayerCamera m_playerCamera;

	public GameObject MountBtn;
	public GameObject HorseControls;
	public GameObject MeleeCombatControls;
	public GameObject MeleeWeaponControls;
	public GameObject UnMountControls;
	public GameObject ShooterControls;
	public GameObject CallAnimalBtn;
	public GameObject HandSword;

	/// <summary>
	/// Current guide-line visibility. It starts false, so the first toggle shows the guide lines.
	/// </summary>
	bool showGuideLine;
	/// <summary>
	/// Mirrors the last value passed to OnBombDiffuseBtn.
	/// </summary>
	bool isDiffusing;
	public GameObject DummyMenuLoading;
	public Image[] mobileControls;
	public GameObject InvectorHUD;

	public GameObject MissionHintBG;
	public Text MissionHint;

	public GameObject WastedScreen;
	public Text timerText;
	/// <summary>
	/// Lazy lookup: the first read searches the scene with FindObjectOfType and caches the result.
	/// Later reads reuse the cached value unless it has become null, for example after a scene
	/// change destroyed it.
	/// </summary>
	public static Hudscript Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Hudscript>();
			}
			return _instance;
		}
	}

	public GameObject InventoryBtn;
	/// <summary>
	/// Index into SoundManager.CarMusicSound of the track ChangeSongBtnPressed last started. It
	/// begins at 0.
	/// </summary>
	int countMusic = 0;

	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so the roll is 1 to 7 and maps
	/// one-to-one onto the triggers Punch1 to Punch7. For example, a roll of 4 fires "Punch4". The
	/// gate closes before the trigger and reopens through Invoke, which runs on scaled time.
	/// </summary>
	public void OnPunchBtnPressed()
	{
		if (CanAnimate)
		{
			CanAnimate = false;
			int anim = UnityEngine.Random.Range(1, 8);
			if (anim == 1)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch1");
			}
			else if (anim == 2)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch2");
			}
			else if (anim == 3)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch3");
			}
			else if (anim == 4)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch4");
			}
			else if (anim == 5)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch5");
			}
			else if (anim == 6)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch6");
			}
			else if (anim == 7)
			{
				Player.GetComponent<Animator>().SetTrigger("Punch7");
			}
			// Invoke looks StopAnimations up by name, so renaming that method breaks the gate
			// silently; CanAnimate would then stay false.
			Invoke("StopAnimations", 0.5f);
		}
	}
	private void StopAnimations()
	{
		CanAnimate = true;
	}
	/// <summary>
	/// Same gating as the punch handler, but the roll range 1 to 5 covers the five kick triggers
	/// Kick1 to Kick5.
	/// </summary>
	public void OnKickBtnPressed()
	{
		if (CanAnimate)
		{
			CanAnimate = false;
			int anim = UnityEngine.Random.Range(1, 6);
			if (anim == 1)
			{
				Player.GetComponent<Animator>().SetTrigger("Kick1");
			}
			else if (anim == 2)
			{
				Player.GetComponent<Animator>().SetTrigger("Kick2");
			}
			else if (anim == 3)
			{
				Player.GetComponent<Animator>().SetTrigger("Kick3");
			}
			else if (anim == 4)
			{

				Player.GetComponent<Animator>().SetTrigger("Kick4");
			}
			else if (anim == 5)
			{
				Player.GetComponent<Animator>().SetTrigger("Kick5");

			}
			Invoke("StopAnimations", 0.5f);

		}
	}
	/// <summary>
	/// The roll covers 1 to 3, matching Sword1 to Sword3. This only animates the player;
	/// OnSwordSelectBtn is what shows the hand sword and the weapon control set.
	/// </summary>
	public void OnSwordBtnPressed()
	{
		if (CanAnimate)
		{
			CanAnimate = false;
			int anim = UnityEngine.Random.Range(1, 4);
			if (anim == 1)
			{
				Player.GetComponent<Animator>().SetTrigger("Sword1");
			}
			else if (anim == 2)
			{
				Player.GetComponent<Animator>().SetTrigger("Sword2");
			}
			else if (anim == 3)
			{
				Player.GetComponent<Animator>().SetTrigger("Sword3");

			}
			Invoke("StopAnimations", 0.5f);

		}
	}
	/// <summary>
	/// Switches the control set to bare-handed melee and hides the hand-held sword model.
	/// OnSwordSelectBtn is its exact inverse.
	/// </summary>
	public void OnPunchSelectBtn()
	{
		MeleeCombatControls.SetActive(true);
		MeleeWeaponControls.SetActive(false);
		HandSword.SetActive(false);
	}
	public void OnSwordSelectBtn()
	{
		MeleeCombatControls.SetActive(false);
		MeleeWeaponControls.SetActive(true);
		HandSword.SetActive(true);
	}

	/// <summary>
	/// Time.timeScale is global and survives scene loads. Pause, failure and inventory paths leave
	/// it at 0 or 0.2, so it is forced back to 1 here. The cached singletons are read once, so any
	/// handler that runs before Start would see null references.
	/// </summary>
	private void Start()
	{

		CashText.text = GameData.GetCash().ToString();
		Time.timeScale = 1;
		sound_m = SoundManager.Instance;
		Player = GameObject.FindGameObjectWithTag("Player");
		remTime = totalTime;
		m_shooter_control = MeleeShooterController.Instance;
		mainCamera = Camera.main.gameObject;
		spawner = LevelSpawner.Instance;
		m_playerCamera = PlayerCamera.Instance;
		m_missionManager = FindObjectOfType<MissionManager>();


	}


	/// <summary>
	/// Rewrites the level-up label every frame from GameData.LevelUpTemp, so changes elsewhere
	/// appear without a callback.
	/// </summary>
	private void Update()
	{
		LevelUpText.text = GameData.LevelUpTemp.ToString();
	}

	public void ShowRewardedVideo()
	{
		ShowAds.Instance.ShowRewardedAd();
	}
	public void ShowVideoToDoubleReward()
	{
		// Passes a fixed 500 to the ad helper's double-reward call.
		ShowAds.Instance.ShowRewardedAdToDouble(500);
	}

	public void OnGuideLineBtn()
	{
		showGuideLine = !showGuideLine;
		GuideLines.SetActive(showGuideLine);
	}
	/// <summary>
	/// Stores the flag and shows or hides the diffuse background with the same value, so one button
	/// event can both start and cancel the display.
	/// </summary>
	public void OnBombDiffuseBtn(bool value)
	{
		isDiffusing = value;
		bombDiffuseBg.SetActive(value);

	}

	/// <summary>
	/// TriggerDetection.ActionType is a string. Only "Bat" counts as a melee pickup; any other
	/// value is treated as a gun. The two ownership flags are kept mutually exclusive. The trigger
	/// object and the action button are then hidden, so one trigger can be used once. If
	/// m_shooter_control is null, nothing at all happens.
	/// </summary>
	public void OnActionBtnPressed()
	{
		if (m_shooter_control != null)
		{
			m_shooter_control.ChangeShootingState(TriggerDetection.ActionType);

			if (TriggerDetection.ActionType != "Bat")
			{
				if (!m_shooter_control.hasGun)
				{
					m_shooter_control.hasGun = true;
					m_shooter_control.hasMeleeWeapon = false;
				}
			}
			else if (!m_shooter_control.hasMeleeWeapon)
			{
				m_shooter_control.hasMeleeWeapon = true;
				m_shooter_control.hasGun = false;
			}
			TriggerDetection.ActionTriggerObject.SetActive(false);
			ActionBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Saved progress advances only when the finished level is the furthest one unlocked. Finishing
	/// level 4 with current level 4 saves 5; replaying level 2 with current level 4 leaves it at 4.
	/// The rate prompt is queued after levels 3, 5 and 9, and the level-complete screen follows 0.2
	/// real seconds later.
	/// </summary>
	public void DisplayLevelComplete()
	{
		LevelEnded = true;
		Constants.OnGoingMission = false;
		sound_m.LevelCompleteSound.Play();

		if (Constants.selectedLevel == GameData.GetCurrentLevel())
		{
			GameData.SetCurrentLevel(Constants.selectedLevel + 1);

		}


		if (Constants.selectedLevel == 3 || Constants.selectedLevel == 5 || Constants.selectedLevel == 9)
		{
			StartCoroutine(rateGap());
		}
		missionDetailsScreen.SetActive(false);
		StartCoroutine(waitForLevelComplete());
	}

	/// <summary>
	/// The game is slowed to 0.2 speed. waitForLevelFailed waits in real time, so the failed screen
	/// still appears after one real second instead of five.
	/// </summary>
	public void DisplayLevelFailed()
	{
		LevelEnded = true;
		sound_m.LevelFailedSound.Play();
		MissionHint.transform.parent.gameObject.SetActive(false);
		missionDetailsScreen.SetActive(false);
		Time.timeScale = 0.2f;
		StartCoroutine(waitForLevelFailed());
	}
	/// <summary>
	/// The full "wasted" path: it also marks the mission as over through the Constants flags,
	/// silences gameplay audio, hides the HUD and two canvases, slows time to 0.2 and hands off to
	/// waitForWasted.
	/// </summary>
	public void DisplayWasted()
	{
		LevelEnded = true;
		Constants.levelComplete = true;
		Constants.OnGoingMission = false;
		sound_m.LevelFailedSound.Play();
		StopGameplaySounds();
		DisableGameplayItems();
		MissionHint.transform.parent.gameObject.SetActive(false);
		missionDetailsScreen.SetActive(false);
		Canvases[1].SetActive(false);
		Canvases[2].SetActive(false);
		Time.timeScale = 0.2f;
		StartCoroutine(waitForWasted());
	}
	/// <summary>
	/// Same sequence as DisplayWasted, except that Constants.levelComplete and
	/// Constants.OnGoingMission are left unchanged.
	/// </summary>
	public void DisplayWaterWasted()
	{
		LevelEnded = true;
		sound_m.LevelFailedSound.Play();
		StopGameplaySounds();
		DisableGameplayItems();
		MissionHint.transform.parent.gameObject.SetActive(false);
		missionDetailsScreen.SetActive(false);
		Canvases[1].SetActive(false);
		Canvases[2].SetActive(false);
		Time.timeScale = 0.2f;
		StartCoroutine(waitForWasted());
	}
	/// <summary>
	/// Called by the timer coroutine once remTime reaches zero. The times-up screen appears two
	/// scaled seconds later through waitForTimesUp.
	/// </summary>
	public void DisplayTimesUp()
	{
		LevelEnded = true;
		StopGameplaySounds();
		DisableGameplayItems();
		StopCoroutine(timer());
		StartCoroutine(waitForTimesUp());
	}



	/// <summary>
	/// Null-guarded because UpdateHealthBar and the end paths can run before Start has cached
	/// sound_m.
	/// </summary>
	void StopGameplaySounds()
	{
		if (sound_m != null)
		{
			sound_m.ClockTickingSound.Stop();
			sound_m.HeartBeatSound.Stop();
			sound_m.GameplaySound.Stop();
		}
	}




	/// <summary>
	/// Closes the mission briefing and brings back the HUD and gameplay controls that
	/// DisableGameplayItems hid.
	/// </summary>
	public void OnDonePressed()
	{
		sound_m.ButtonClickSound.Play();

		missionDetailsScreen.SetActive(false);
		EnableGameplayItems();
	}

	/// <summary>
	/// Restores normal speed and the minimap, then re-enables AI one scaled second later through
	/// WaitForAiEnabled, which gives the player a moment before enemies act.
	/// </summary>
	public void OnResumePressed()
	{
		sound_m.ButtonClickSound.Play();

		Time.timeScale = 1f;
		pauseScreen.SetActive(false);
		FindObjectOfType<GameUI>().panels.miniMap.SetActive(true);
		EnableGameplayItems();
		StartCoroutine(WaitForAiEnabled());
	}
	IEnumerator WaitForAiEnabled()
	{
		yield return new WaitForSeconds(1f);
		enableAI = true;
	}

	/// <summary>
	/// A timeScale of 0 freezes every WaitForSeconds coroutine, including the level timer, so the
	/// clock stops while paused. The minimap is hidden and the controls are disabled until
	/// OnResumePressed.
	/// </summary>
	public void OnPausePressed()
	{
		Time.timeScale = 0f;
		sound_m.ButtonClickSound.Play();
		FindObjectOfType<GameUI>().panels.miniMap.SetActive(false);
		pauseScreen.SetActive(true);
		DisableGameplayItems();
		StopGameplaySounds();
	}

	/// <summary>
	/// timeScale is reset before the loading overlay appears, because otherwise a menu reached from
	/// pause would carry the frozen time into the next scene.
	/// </summary>
	public void onMenuPressed()
	{
		sound_m.ButtonClickSound.Play();
		Time.timeScale = 1f;

		DummyMenuLoading.SetActive(true);
	}
	/// <summary>
	/// selectedLevel is capped at 10. Pressing next on level 10 reloads level 10 through the
	/// loading scene.
	/// </summary>
	public void onNextPressed()
	{
		sound_m.ButtonClickSound.Play();
		if (Constants.selectedLevel < 10)
		{
			Constants.selectedLevel++;
		}
		SceneManager.LoadScene("LoadingScene");
	}
	/// <summary>
	/// SceneManager.LoadScene completes on the next frame, so the EnableGameplayItems call after it
	/// still runs on this scene's objects.
	/// </summary>
	public void onRetryPressed()
	{
		sound_m.ButtonClickSound.Play();
		Time.timeScale = 1f;
		SceneManager.LoadScene("LoadingScene");
		EnableGameplayItems();
	}
	/// <summary>
	/// Opens the platform store page built from Application.identifier and records the answer with
	/// GameData.SetRateUs. rateUsDisplay only shows the screen while GetRateUsStatus returns 0.
	/// </summary>
	public void onRateUsYes()
	{
		sound_m.ButtonClickSound.Play();

		Application.OpenURL("market://details?id=" + Application.identifier);

		rateUsScreen.SetActive(false);
		GameData.SetRateUs();
	}

	/// <summary>
	/// Closes the prompt without recording anything, so the prompt can appear again after the next
	/// qualifying level. onRateUsLater behaves the same way.
	/// </summary>
	public void onRateUsNo()
	{
		sound_m.ButtonClickSound.Play();
		rateUsScreen.SetActive(false);
	}

	public void onRateUsLater()
	{
		sound_m.ButtonClickSound.Play();
		rateUsScreen.SetActive(false);
	}

	/// <summary>
	/// Only a saved status of exactly 0 shows the screen; any other value keeps it hidden.
	/// </summary>
	public void rateUsDisplay()
	{
		if (GameData.GetRateUsStatus() == 0)
		{
			rateUsScreen.SetActive(true);
		}
	}


	/// <summary>
	/// HUD items and gameplay controls are always hidden and shown as a pair; EnableGameplayItems
	/// is the counterpart.
	/// </summary>
	void DisableGameplayItems()
	{
		HudItems.SetActive(false);
		gamePlayControls.SetActive(false);
	}
	void EnableGameplayItems()
	{
		HudItems.SetActive(true);
		gamePlayControls.SetActive(true);

	}



	/// <summary>
	/// The fill is health divided by totalHealth, so 25 of 100 gives 0.25. The heartbeat plays
	/// while health is strictly between 0 and 30 and stops at 0 or at 30 and above.
	/// AudioSource.Play restarts the clip, so each low-health call starts the heartbeat from its
	/// beginning.
	/// </summary>
	public void UpdateHealthBar(float currentHealth)
	{
		healthBar.fillAmount = currentHealth / totalHealth;
		if (currentHealth < 30 && currentHealth > 0)
		{
			if (sound_m != null)
			{
				sound_m.HeartBeatSound.Play();
			}
		}
		else
		{
			if (sound_m != null)
			{
				sound_m.HeartBeatSound.Stop();
			}
		}
	}


	/// <summary>
	/// Hides the player and its controls for the takedown. WaitForGetControlsBack restores both
	/// after two real seconds, independent of timeScale.
	/// </summary>
	public void OnStealthAttackClicked()
	{
		Debug.LogError("Stealth btn clicked");
		Player.SetActive(false);
		PlayStealthAnimation(true);
		StealthBtn.SetActive(false);
		DisableGameplayItems();
		StartCoroutine(WaitForGetControlsBack());
	}
	void PlayStealthAnimation(bool value)
	{
	}

	/// <summary>
	/// Undoes OnStealthAttackClicked in reverse: the player is shown again before the controls
	/// return.
	/// </summary>
	void GetControlsBack()
	{
		Player.SetActive(true);
		EnableGameplayItems();
		PlayStealthAnimation(false);
	}
	public void OnRevivePressed(int health)
	{

	}
	/// <summary>
	/// Restores the full clock and clears LevelEnded. The timer coroutine's loop has already ended
	/// by the time DisplayTimesUp runs, so counting resumes only if timer() is started again.
	/// </summary>
	public void TimerReset()
	{

		timesUpScreen.SetActive(false);
		sound_m.GameplaySound.Play();
		EnableGameplayItems();
		remTime = totalTime;
		LevelEnded = false;
	}

	/// <summary>
	/// Clears the failed screen and gives the player a blinking period through PlayerBlinking.
	/// LevelEnded is cleared last.
	/// </summary>
	public void PlayerRespawn()
	{
		levelFailedScreen.SetActive(false);
		sound_m.GameplaySound.Play();
		EnableGameplayItems();
		StartCoroutine(PlayerBlinking());
		LevelEnded = false;
	}

	/// <summary>
	/// Ten cycles of 0.2 seconds hidden and 0.2 seconds shown give four scaled seconds of blinking.
	/// The loop ends with every renderer enabled.
	/// </summary>
	public IEnumerator PlayerBlinking()
	{
		int i = 0;
		while (i < 10)
		{
			PlayerMesh[0].enabled = false;
			PlayerMesh[1].enabled = false;
			PlayerMesh[2].enabled = false;
			PlayerMesh[3].enabled = false;
			yield return new WaitForSeconds(.2f);
			PlayerMesh[0].enabled = true;
			PlayerMesh[1].enabled = true;
			PlayerMesh[2].enabled = true;
			PlayerMesh[3].enabled = true;
			yield return new WaitForSeconds(.2f);
			i++;
		}
	}
	/// <summary>
	/// Waits 0.45 real seconds, then fires "Assassinate" on EnemyToSneakAttack. That field must
	/// hold an object with an Animator when this runs.
	/// </summary>
	IEnumerator waitForEnemyAnimation()
	{
		yield return new WaitForSecondsRealtime(0.45f);
		EnemyToSneakAttack.GetComponent<Animator>().SetTrigger("Assassinate");
	}
	/// <summary>
	/// The two waits add up to 2.0 real seconds before GetControlsBack runs.
	/// </summary>
	IEnumerator WaitForGetControlsBack()
	{
		yield return new WaitForSecondsRealtime(0.4f);
		yield return new WaitForSecondsRealtime(1.6f);
		GetControlsBack();
	}

	/// <summary>
	/// Delays the rate prompt by one scaled second so that it appears after the level-complete
	/// screen.
	/// </summary>
	private IEnumerator rateGap()
	{
		yield return new WaitForSeconds(1f);
		rateUsDisplay();
	}

	/// <summary>
	/// Any running hide countdown is stopped before a new one starts, so the latest hint always
	/// gets its full ten seconds. For example, a hint at t=0 and another at t=6 hide at t=16, not
	/// t=10.
	/// </summary>
	public void DisplayMissionHint(string Hint)
	{
		MissionHintBG.SetActive(true);
		MissionHint.text = Hint;
		if (missionHintDisable != null)
		{
			StopCoroutine(missionHintDisable);
		}
		missionHintDisable = waitForMissionHintDisable();
		StartCoroutine(missionHintDisable);
	}
	/// <summary>
	/// Handle to the pending hide countdown, kept so that DisplayMissionHint can cancel it.
	/// </summary>
	IEnumerator missionHintDisable;
	IEnumerator waitForMissionHintDisable()
	{
		yield return new WaitForSeconds(10f);
		MissionHintBG.SetActive(false);
	}

	/// <summary>
	/// Levels is 0-based while level numbers start at 1, hence the "- 1". DisplayLevelComplete has
	/// already raised the saved current level, so finishing level 2 as the furthest level destroys
	/// Levels[1] and activates Levels[2]. Activation only happens while the saved level is 5 or
	/// less. The reward is added and the label refreshed at the end.
	/// </summary>
	IEnumerator waitForLevelComplete()
	{
		yield return new WaitForSecondsRealtime(0.2f);
		Destroy(spawner.Levels[Constants.selectedLevel - 1]);
		levelCompleteScreen.SetActive(true);

		if (GameData.GetCurrentLevel() <= 5)
		{
			spawner.Levels[GameData.GetCurrentLevel() - 1].SetActive(true);

		}
		GameData.SetCash(GameData.GetCash() + levelReward);
		CashText.text = GameData.GetCash().ToString();


	}

	/// <summary>
	/// Runs one real second after failure. Levels 1 and 2 get their own cleanup: level 2 clears
	/// CreateAI's car flag and level 1 hides its listed cars and their minimap markers. The current
	/// level's start point and its marker are then shown again.
	/// </summary>
	IEnumerator waitForLevelFailed()
	{
		yield return new WaitForSecondsRealtime(1f);
		levelFailedScreen.SetActive(true);
		spawner.Levels[Constants.selectedLevel].SetActive(true);
		if (Constants.selectedLevel == 2)
		{
			FindObjectOfType<CreateAI>().lvl2CarCreated = false;
		}
		if (Constants.selectedLevel == 1)
		{
			foreach (GameObject car in m_missionManager.lvl1.ToBeDestroyedCars)
			{
				car.SetActive(false);
				car.GetComponent<bl_MiniMapItem>().HideItem();
			}
		}
		// transform.Find only searches direct children, so each level object needs a child named
		// "start" or the next call throws.
		spawner.Levels[Constants.selectedLevel - 1].transform.Find("start").gameObject.SetActive(true);
		spawner.Levels[Constants.selectedLevel - 1].transform.Find("start").gameObject.GetComponent<bl_MiniMapItem>().ShowItem();
	}
	void RestartLevel()
	{
	}

	/// <summary>
	/// The wasted banner shows at once, and the loading overlay appears one real second later,
	/// regardless of the 0.2 time scale set by the callers.
	/// </summary>
	IEnumerator waitForWasted()
	{
		WastedScreen.SetActive(true);
		yield return new WaitForSecondsRealtime(1f);
		DummyLoading.SetActive(true);
	}

	/// <summary>
	/// Uses scaled time. DisplayTimesUp does not change timeScale, so this is normally two real
	/// seconds.
	/// </summary>
	IEnumerator waitForTimesUp()
	{
		yield return new WaitForSeconds(2f);
		timesUpScreen.SetActive(true);
	}

	/// <summary>
	/// Each pass waits one scaled second and then decrements, so a totalTime of 100 lasts 100 s of
	/// unpaused play. While LevelEnded or InnerGame is set, the loop yields one frame without
	/// counting. Ticking plays for remaining values 9 down to 1. A non-integer start such as 10.5
	/// ends at -0.5, and a start of 0 or less goes straight to times up.
	/// </summary>
	public IEnumerator timer()
	{

		while (remTime > 0)
		{
			Debug.LogError("Inside timer update");
			if (LevelEnded || InnerGame)
			{
				Debug.LogError("level Ended");
				yield return null;
			}
			else
			{

				yield return new WaitForSeconds(1f);
				remTime--;
				UpdateTimerBar(remTime);
				if (remTime < 10 && remTime > 0)
				{
					sound_m.ClockTickingSound.Play();
				}
				else
				{
					sound_m.ClockTickingSound.Stop();
				}
			}
		}
		sound_m.ClockTickingSound.Stop();
		DisplayTimesUp();



	}

	/// <summary>
	/// For example, 30 remaining of 100 gives a fill of 0.3.
	/// </summary>
	public void UpdateTimerBar(float time)
	{
		timeBar.fillAmount = time / totalTime;
	}

	/// <summary>
	/// Toggles aiming. While aiming, the inventory button is hidden and only the shoot button for
	/// the equipped gun is shown. For any other GunEquipped value, such as Bat or Hammer, no shoot
	/// button is changed. Turning aim off hides all eight buttons and brings the inventory button
	/// back.
	/// </summary>
	public void OnAimButtonPressed()
	{
		m_shooter_control.aiming = !m_shooter_control.aiming;
		if (m_shooter_control.aiming)
		{
			InventoryBtn.SetActive(false);
			if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Pistol)
			{
				PistolShootBtn.SetActive(true);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Rifle)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(true);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Ak47)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(true);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Ar15)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(true);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Havy)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(true);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.BullpupRifle)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(true);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Bazooka)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(true);
				SpearAttackBtn.SetActive(false);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}
			else if (m_shooter_control.PlayerHasGun == MeleeShooterController.GunEquipped.Spear)
			{
				PistolShootBtn.SetActive(false);
				RifleShootBtn.SetActive(false);
				BazookaShootBtn.SetActive(false);
				SpearAttackBtn.SetActive(true);
				Ak47ShootBtn.SetActive(false);
				Ar15ShooBtn.SetActive(false);
				HavyShootBtn.SetActive(false);
				BullpupShootBtn.SetActive(false);
			}

		}
		else
		{
			PistolShootBtn.SetActive(false);
			RifleShootBtn.SetActive(false);
			BazookaShootBtn.SetActive(false);
			SpearAttackBtn.SetActive(false);
			Ak47ShootBtn.SetActive(false);
			Ar15ShooBtn.SetActive(false);
			HavyShootBtn.SetActive(false);
			BullpupShootBtn.SetActive(false);
			InventoryBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Cycles the track index with wrap-around. With three tracks, presses go 0→1, 1→2, 2→0, so the
	/// first press plays track 1. Every track is stopped before the chosen one plays, which keeps a
	/// single track audible. With an empty array the index stays 0 and the indexing throws.
	/// </summary>
	public void ChangeSongBtnPressed()
	{
		if (countMusic < SoundManager.Instance.CarMusicSound.Length - 1)
		{
			countMusic++;

		}
		else
			countMusic = 0;


		foreach (AudioSource sound in SoundManager.Instance.CarMusicSound)
		{
			sound.Stop();
		}
		SoundManager.Instance.CarMusicSound[countMusic].Play();
	}
	/// <summary>
	/// ActiveGun is looked up again on every shot with FindObjectOfType, which returns the first
	/// active GunController found. The ray starts at the crosshair's screen position. The bullet
	/// spawns at BulletPos and turns toward the hit point when there is one; otherwise it keeps
	/// BulletPos's rotation. A hit on an object tagged Human sets isPissed on its EnemyAI, when
	/// present.
	/// </summary>
	public void PistolShootBtnPressed()
	{
		m_shooter_control.ActiveGun = FindObjectOfType<GunController>();
		foreach (ParticleSystem fire in m_shooter_control.ActiveGun.muzzleFlash)
		{
			fire.Play();
		}
		sound_m.pistolShoot.Play();

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(m_shooter_control.Crosshair.transform.position);
		GameObject bullet = Instantiate(MeleeShooterController.Instance.NormalBullet, MeleeShooterController.Instance.ActiveGun.BulletPos.position, MeleeShooterController.Instance.ActiveGun.BulletPos.rotation);
		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			bullet.transform.LookAt(hit.point);
			if (hit.transform.CompareTag("Human"))
			{
				EnemyAI a = hit.transform.gameObject.GetComponent<EnemyAI>();
				if (a != null)
				{
					if (!a.isPissed)
					{
						a.isPissed = true;
					}
				}
			}
		}
		Player.GetComponent<Animator>().SetTrigger("PistolShoot");
	}

	/// <summary>
	/// Set while the bazooka may fire. A shot clears it, and ShootingDelay sets it again one scaled
	/// second later.
	/// </summary>
	bool CanShootBazooka = true;
	/// <summary>
	/// The RPG spawns before the raycast, so it always flies from RpgPos's rotation unless the ray
	/// hits something to look at.
	/// </summary>
	public void BazookaShootBtnPressed()
	{
		if (CanShootBazooka)
		{
			this.CanShootBazooka = false;
			GameObject rpg = Instantiate(MeleeShooterController.Instance.RpgMissile, MeleeShooterController.Instance.RpgPos.position, MeleeShooterController.Instance.RpgPos.rotation);
			// Reset on every shot, so a miss leaves RPGHitPoint at Vector3.zero rather than at the
			// previous shot's point.
			RPGHitPoint = Vector3.zero;
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(m_shooter_control.Crosshair.transform.position);
			if (Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				RPGHitPoint = hit.point;
				rpg.transform.LookAt(hit.point);
			}

			Player.GetComponent<Animator>().SetTrigger("BazookaShoot");
			Invoke("ShootingDelay", 1f);
		}
	}
	void ShootingDelay()
	{
		this.CanShootBazooka = true;
	}
	/// <summary>
	/// Held-fire rifle: the press sets rifleShooting and the release clears it. The shooting itself
	/// is done by MeleeShooterController while the flag is set.
	/// </summary>
	public void RifleShootBtnDown()
	{

		m_shooter_control.ActiveGun = FindObjectOfType<GunController>();
		m_shooter_control.rifleShooting = true;
	}
	public void RifleShootBtnUp()
	{
		m_shooter_control.rifleShooting = false;
	}

	/// <summary>
	/// Random.Range(0, 2) yields 0 or 1 with equal chance, choosing between the two bat animations.
	/// </summary>
	public void OnBatAttackBtnPressed()
	{
		int Animation = UnityEngine.Random.Range(0, 2);
		if (Animation == 0)
		{
			Player.GetComponent<Animator>().SetTrigger("BatAttack");
		}
		else
		{
			Player.GetComponent<Animator>().SetTrigger("BatAttack2");
		}
		sound_m.batSwing.Play();
	}
	/// <summary>
	/// Zero unless the last spear throw's ray hit something; otherwise it holds that hit point.
	/// </summary>
	public Vector3 SpearHitPoint;
	public Vector3 RPGHitPoint;
	/// <summary>
	/// Records the crosshair hit point before the throw animation starts, so anything reading
	/// SpearHitPoint during the animation gets this throw's target.
	/// </summary>
	public void OnSpearAttackBtnPressed()
	{
		SpearHitPoint = Vector3.zero;
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(m_shooter_control.Crosshair.transform.position);
		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			SpearHitPoint = hit.point;
		}
		Player.GetComponent<Animator>().SetTrigger("SpearThrow");
		sound_m.batSwing.Play();
	}


	#region Inventory
	/// <summary>
	/// Root of the in-game weapon picker opened by OnInventoryBtnPressed.
	/// </summary>
	public GameObject InventoryUI;
	public GameObject RifleLockedBtn;
	public GameObject PistolLockedBtn;
	public GameObject BatLockedBtn;
	public GameObject BazookaLockedBtn;
	public GameObject SpearLockedBtn;
	public GameObject AxeLockedBtn;
	public GameObject CrowbarLockedBtn;
	public GameObject HammerLockedBtn;
	public GameObject SwordLockedBtn;
	public GameObject Ak47LockedBtn;
	public GameObject Ar15LockedBtn;
	public GameObject HavyLockedBtn;
	public GameObject BullpupLockedBtn;
	public GameObject StoreCanvas;

	public Camera StoreCam;

	/// <summary>
	/// Slows the game to 0.2 and mutes all audio while the picker is open. Each weapon's lock
	/// overlay is hidden only when its saved status is exactly 1; any other value shows it as
	/// locked.
	/// </summary>
	public void OnInventoryBtnPressed()
	{
		InventoryUI.SetActive(true);
		sound_m.ButtonClickSound.Play();
		Time.timeScale = .2f;
		AudioListener.volume = 0;
		if (GameData.GetBatStatus() == 1)
		{
			BatLockedBtn.SetActive(false);
		}
		else
		{
			BatLockedBtn.SetActive(true);
		}

		if (GameData.GetPistolStatus() == 1)
		{
			PistolLockedBtn.SetActive(false);
		}
		else
		{
			PistolLockedBtn.SetActive(true);
		}

		if (GameData.GetRifleStatus() == 1)
		{
			RifleLockedBtn.SetActive(false);
		}
		else
		{
			RifleLockedBtn.SetActive(true);
		}

		if (GameData.GetBazookaStatus() == 1)
		{
			BazookaLockedBtn.SetActive(false);
		}
		else
		{
			BazookaLockedBtn.SetActive(true);
		}

		if (GameData.GetSpearStatus() == 1)
		{
			SpearLockedBtn.SetActive(false);
		}
		else
		{
			SpearLockedBtn.SetActive(true);
		}
		if (GameData.GetAxeStatus() == 1)
		{
			AxeLockedBtn.SetActive(false);
		}
		else
		{
			AxeLockedBtn.SetActive(true);
		}

		if (GameData.GetHammerStatus() == 1)
		{
			HammerLockedBtn.SetActive(false);
		}
		else
		{
			HammerLockedBtn.SetActive(true);
		}

		if (GameData.GetSwordStatus() == 1)
		{
			SwordLockedBtn.SetActive(false);
		}
		else
		{
			SwordLockedBtn.SetActive(true);
		}

		if (GameData.GetCrowbarStatus() == 1)
		{
			CrowbarLockedBtn.SetActive(false);
		}
		else
		{
			CrowbarLockedBtn.SetActive(true);
		}

		if (GameData.GetAk47Status() == 1)
		{
			Ak47LockedBtn.SetActive(false);
		}
		else
		{
			Ak47LockedBtn.SetActive(true);
		}
		if (GameData.GetAr15Status() == 1)
		{
			Ar15LockedBtn.SetActive(false);
		}
		else
		{
			Ar15LockedBtn.SetActive(true);
		}
		if (GameData.GetHavyStatus() == 1)
		{
			HavyLockedBtn.SetActive(false);
		}
		else
		{
			HavyLockedBtn.SetActive(true);
		}
		if (GameData.GetBullpupStatus() == 1)
		{
			BullpupLockedBtn.SetActive(false);
		}
		else
		{
			BullpupLockedBtn.SetActive(true);
		}
	}

	/// <summary>
	/// Each select handler writes the chosen GunEquipped value onto the MeleeShooterController
	/// found in the scene and then closes the picker through OnInventoryBackBtnPressed, which also
	/// restores speed and volume.
	/// </summary>
	public void OnRifleSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Rifle;
		OnInventoryBackBtnPressed();
	}
	public void OnAk47SelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Ak47;
		OnInventoryBackBtnPressed();
	}
	public void OnAr15SelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Ar15;
		OnInventoryBackBtnPressed();
	}
	public void OnHavySelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Havy;
		OnInventoryBackBtnPressed();
	}
	public void OnBullPupSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.BullpupRifle;
		OnInventoryBackBtnPressed();
	}
	public void OnPistolSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Pistol;
		OnInventoryBackBtnPressed();
	}
	public void OnBatSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Bat;
		OnInventoryBackBtnPressed();
	}
	public void OnSpearSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Spear;
		OnInventoryBackBtnPressed();
	}
	public void OnHammerSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Hammer;
		OnInventoryBackBtnPressed();
	}
	public void OnAxeSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Axe;
		OnInventoryBackBtnPressed();
	}
	public void OnCrowbarSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Crowbar;
		OnInventoryBackBtnPressed();
	}
	public void OnBazookaSelectBtn()
	{
		sound_m.ButtonClickSound.Play();

		FindObjectOfType<MeleeShooterController>().PlayerHasGun = MeleeShooterController.GunEquipped.Bazooka;
		OnInventoryBackBtnPressed();
	}

	/// <summary>
	/// Sets full speed and full volume unconditionally, whatever the values were before the picker
	/// opened.
	/// </summary>
	public void OnInventoryBackBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		Time.timeScale = 1;
		InventoryUI.SetActive(false);
		AudioListener.volume = 1;


	}

	#region Store

	/// <summary>
	/// The store has four tabs: armory, stats, outfits and eyes. Exactly one is shown at a time by
	/// the tab handlers.
	/// </summary>
	public GameObject ArmoryPanel;
	public GameObject StatsPanel;
	public GameObject OutfitsPanel;
	public GameObject EyesPanel;

	public GameObject StoreObject;

	public GameObject pistolBuyPanel;
	public GameObject rifleBuyPanel;
	public GameObject batBuyPanel;
	public GameObject bazookaBuyPanel;
	public GameObject spearBuyPanel;
	public GameObject swordBuyPanel;
	public GameObject axeBuyPanel;
	public GameObject hammerBuyPanel;
	public GameObject crowbarBuyPanel;
	public GameObject ak47BuyPanel;
	public GameObject bullpupbuyPanel;
	public GameObject havyBuyPanel;
	public GameObject ar15buyPanel;
	public GameObject pistolBuyBtn;
	public GameObject pistolEquipBtn;
	public GameObject rifleBuyBtn;
	public GameObject rifleEquipBtn;
	public GameObject batBuyBtn;
	public GameObject batEquipBtn;
	public GameObject bazookaBuyBtn;
	public GameObject bazookaEquipBtn;
	public GameObject spearBuyBtn;
	public GameObject spearEquipBtn;
	public GameObject swordBuyBtn;
	public GameObject swordEquipBtn;
	public GameObject axeBuyBtn;
	public GameObject axeEquipBtn;
	public GameObject hammerBuyBtn;
	public GameObject hammerEquipBtn;
	public GameObject crowbarBuyBtn;
	public GameObject crowbarEquipBtn;
	public GameObject ak47BuyBtn;
	public GameObject ak47EquipBtn;
	public GameObject bullpupBuyBtn;
	public GameObject bullpupEquipBtn;
	public GameObject havyBuyBtn;
	public GameObject havyEquipBtn;
	public GameObject ar15BuyBtn;
	public GameObject ar15EquipBtn;
	/// <summary>
	/// Shown by every purchase handler when cash is short. Nothing in this class hides it again.
	/// </summary>
	public GameObject CantBuy;

	public GameObject JacketBuyBtn;
	public GameObject OpenShirtBuyBtn;
	public GameObject BlueShirtBuyBtn;
	public GameObject FloralBuyBtn;
	public GameObject catBuyBtn;
	public GameObject buddhaBuyBtn;
	public GameObject sawBuyBtn;
	public GameObject jokerBuyBtn;
	public GameObject skullBuyBtn;
	public GameObject devilBuyBtn;
	public GameObject tieBuyBtn;
	public GameObject wingsBuyBtn;
	public GameObject bunnyEarsBuyBtn;
	public GameObject shadesBuyBtn;
	public GameObject Eyes1BuyPanel;
	public GameObject Eyes2BuyPanel;
	public GameObject Eyes3BuyPanel;
	public GameObject Eyes4BuyPanel;
	public GameObject jacket_purchasePanelBuyBtn;
	public GameObject jacket_cash;
	public GameObject jacket_cashText;
	public GameObject jacket_ItemPurchased;
	public GameObject jacket_equipBtn;
	public GameObject blue_purchasePanelBuyBtn;
	public GameObject blue_cash;
	public GameObject blue_cashText;
	public GameObject blue_ItemPurchased;
	public GameObject blue_equipBtn;
	public GameObject open_purchasePanelBuyBtn;
	public GameObject open_cash;
	public GameObject open_cashText;
	public GameObject open_ItemPurchased;
	public GameObject open_equipBtn;
	public GameObject floral_purchasePanelBuyBtn;
	public GameObject floral_cash;
	public GameObject floral_cashText;
	public GameObject floral_ItemPurchased;
	public GameObject floral_equipBtn;
	public GameObject cat_purchasePanelBuyBtn;
	public GameObject cat_cash;
	public GameObject cat_cashText;
	public GameObject cat_ItemPurchased;
	public GameObject cat_equipBtn;
	public GameObject buddha_purchasePanelBuyBtn;
	public GameObject buddha_cash;
	public GameObject buddha_cashText;
	public GameObject buddha_ItemPurchased;
	public GameObject buddha_equipBtn;
	public GameObject saw_purchasePanelBuyBtn;
	public GameObject saw_cash;
	public GameObject saw_cashText;
	public GameObject saw_ItemPurchased;
	public GameObject saw_equipBtn;
	public GameObject devil_purchasePanelBuyBtn;
	public GameObject devil_cash;
	public GameObject devil_cashText;
	public GameObject devil_ItemPurchased;
	public GameObject devil_equipBtn;
	public GameObject skull_purchasePanelBuyBtn;
	public GameObject skull_cash;
	public GameObject skull_cashText;
	public GameObject skull_ItemPurchased;
	public GameObject skull_equipBtn;
	public GameObject joker_purchasePanelBuyBtn;
	public GameObject joker_cash;
	public GameObject joker_cashText;
	public GameObject joker_ItemPurchased;
	public GameObject joker_equipBtn;
	public GameObject tie_purchasePanelBuyBtn;
	public GameObject tie_cash;
	public GameObject tie_cashText;
	public GameObject tie_ItemPurchased;
	public GameObject tie_equipBtn;
	public GameObject wings_purchasePanelBuyBtn;
	public GameObject wings_cash;
	public GameObject wings_cashText;
	public GameObject wings_ItemPurchased;
	public GameObject wings_equipBtn;
	public GameObject bunnyEars_purchasePanelBuyBtn;
	public GameObject bunnyEars_cash;
	public GameObject bunnyEars_cashText;
	public GameObject bunnyEars_ItemPurchased;
	public GameObject bunnyEars_equipBtn;
	public GameObject shades_purchasePanelBuyBtn;
	public GameObject shades_cash;
	public GameObject shades_cashText;
	public GameObject shades_ItemPurchased;
	public GameObject shades_equipBtn;
	public GameObject eye1_purchasePanelBuyBtn;
	public GameObject eye1_cash;
	public GameObject eye1_cashText;
	public GameObject eye1_ItemPurchased;
	public GameObject eye1_equipBtn;
	public GameObject eye2_purchasePanelBuyBtn;
	public GameObject eye2_cash;
	public GameObject eye2_cashText;
	public GameObject eye2_ItemPurchased;
	public GameObject eye2_equipBtn;
	public GameObject eye3_purchasePanelBuyBtn;
	public GameObject eye3_cash;
	public GameObject eye3_cashText;
	public GameObject eye3_ItemPurchased;
	public GameObject eye3_equipBtn;
	public GameObject eye4_purchasePanelBuyBtn;
	public GameObject eye4_cash;
	public GameObject eye4_cashText;
	public GameObject eye4_ItemPurchased;
	public GameObject eye4_equipBtn;
	public GameObject blueShirt_equippedText;
	public GameObject openShirt_equippedText;
	public GameObject jacket_equippedText;
	public GameObject floralShirt_equippedText;
	public GameObject cat_equippedText;
	public GameObject devil_equippedText;
	public GameObject saw_equippedText;
	public GameObject joker_equippedText;
	public GameObject buddha_equippedText;
	public GameObject skull_equippedText;
	public GameObject eye1_equippedText;
	public GameObject eye2_equippedText;
	public GameObject eye3_equippedText;
	public GameObject eye4_equippedText;
	public GameObject tie_equippedText;
	public GameObject wings_equippedText;
	public GameObject bunnyEars_equippedText;
	public GameObject shades_equippedText;

	/// <summary>
	/// Price comes from the caller. The check uses &gt;=, so exact cash is enough: 500 cash buying
	/// at 500 leaves 0. On success the buy button and price are swapped for the purchased badge and
	/// equip button, and ownership is saved.
	/// </summary>
	public void OnJacketPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			jacket_purchasePanelBuyBtn.SetActive(false);
			jacket_cash.SetActive(false);
			jacket_cashText.SetActive(false);
			jacket_ItemPurchased.SetActive(true);
			jacket_equipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - price);
			GameData.SetJacket();
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	/// <summary>
	/// Outfit codes are jacket 4, open shirt 2, blue shirt 3 and floral 5. They match
	/// Store_ShirtSelectBtn's cases and index the outfit arrays as code minus 1.
	/// </summary>
	public void OnJacketEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetOutfitEquipped(4);
		jacket_equipBtn.SetActive(false);
		jacket_equippedText.SetActive(true);
	}

	public void OnOpenShirtEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetOutfitEquipped(2);
		open_equipBtn.SetActive(false);
		openShirt_equippedText.SetActive(true);
	}

	public void OnBlueShirtEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetOutfitEquipped(3);
		blue_equipBtn.SetActive(false);
		blueShirt_equippedText.SetActive(true);
	}

	public void OnFloralShirtEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetOutfitEquipped(5);
		floral_equipBtn.SetActive(false);
		floralShirt_equippedText.SetActive(true);
	}

	/// <summary>
	/// Mask-slot codes are cat 1, buddha 2, saw 3, joker 4, skull 5, devil 6, tie 7, wings 8, bunny
	/// ears 9 and shades 10. MatchPlayerPurchase and MatchPurchasedItems show Masks[code - 1], so
	/// each code must match its position in those arrays.
	/// </summary>
	public void OnCatMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(1);
		cat_equipBtn.SetActive(false);
		cat_equippedText.SetActive(true);
	}

	public void OnBuddhaMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(2);
		buddha_equipBtn.SetActive(false);
		buddha_equippedText.SetActive(true);
	}

	public void OnSawMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(3);
		saw_equipBtn.SetActive(false);
		saw_equippedText.SetActive(true);
	}

	public void OnDevilMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(6);
		devil_equipBtn.SetActive(false);
		devil_equippedText.SetActive(true);
	}

	public void OnJokerMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(4);
		joker_equipBtn.SetActive(false);
		joker_equippedText.SetActive(true);
	}

	public void OnSkullMaskEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(5);
		skull_equipBtn.SetActive(false);
		skull_equippedText.SetActive(true);
	}

	/// <summary>
	/// Eye codes 1 to 4 index the eyes materials as code minus 1 when the player model is rebuilt.
	/// </summary>
	public void OnEye1Equipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetEyesEquipped(1);
		eye1_equipBtn.SetActive(false);
		eye1_equippedText.SetActive(true);
	}

	public void OnEye2Equipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetEyesEquipped(2);
		eye2_equipBtn.SetActive(false);
		eye2_equippedText.SetActive(true);
	}

	public void OnEye3Equipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetEyesEquipped(3);
		eye3_equipBtn.SetActive(false);
		eye3_equippedText.SetActive(true);
	}

	public void OnEye4Equipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetEyesEquipped(4);
		eye4_equipBtn.SetActive(false);
		eye4_equippedText.SetActive(true);
	}

	public void OnTieEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(7);
		tie_equipBtn.SetActive(false);
		tie_equippedText.SetActive(true);
	}
	public void OnWingsEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(8);
		wings_equipBtn.SetActive(false);
		wings_equippedText.SetActive(true);
	}
	public void OnBunnyEarsEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(9);
		bunnyEars_equipBtn.SetActive(false);
		bunnyEars_equippedText.SetActive(true);
	}
	public void OnShadesEquipped()
	{
		sound_m.ButtonClickSound.Play();
		GameData.SetMaskEquipped(10);
		shades_equipBtn.SetActive(false);
		shades_equippedText.SetActive(true);
	}


	/// <summary>
	/// Same check, deduct and badge pattern as OnJacketPurchaseBtnPressed; only the saved flag and
	/// the UI objects differ. The remaining outfit and mask purchase handlers follow it too.
	/// </summary>
	public void OnBlueShirtPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			blue_purchasePanelBuyBtn.SetActive(false);
			blue_cash.SetActive(false);
			blue_cashText.SetActive(false);
			blue_ItemPurchased.SetActive(true);
			blue_equipBtn.SetActive(true);
			GameData.SetBlueShirt();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnOpenShirtPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			open_purchasePanelBuyBtn.SetActive(false);
			open_cash.SetActive(false);
			open_cashText.SetActive(false);
			open_ItemPurchased.SetActive(true);
			open_equipBtn.SetActive(true);
			GameData.SetOpenShirt();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnFloralShirtPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			floral_purchasePanelBuyBtn.SetActive(false);
			floral_cash.SetActive(false);
			floral_cashText.SetActive(false);
			floral_ItemPurchased.SetActive(true);
			floral_equipBtn.SetActive(true);
			GameData.SetFloralShirt();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnCatMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			cat_purchasePanelBuyBtn.SetActive(false);
			cat_cash.SetActive(false);
			cat_cashText.SetActive(false);
			cat_ItemPurchased.SetActive(true);
			cat_equipBtn.SetActive(true);
			GameData.SetCatMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnBuddhaMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			buddha_purchasePanelBuyBtn.SetActive(false);
			buddha_cash.SetActive(false);
			buddha_cashText.SetActive(false);
			buddha_ItemPurchased.SetActive(true);
			buddha_equipBtn.SetActive(true);
			GameData.SetBuddhaMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnSawMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			saw_purchasePanelBuyBtn.SetActive(false);
			saw_cash.SetActive(false);
			saw_cashText.SetActive(false);
			saw_ItemPurchased.SetActive(true);
			saw_equipBtn.SetActive(true);
			GameData.SetSawMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnDevilMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			devil_purchasePanelBuyBtn.SetActive(false);
			devil_cash.SetActive(false);
			devil_cashText.SetActive(false);
			devil_ItemPurchased.SetActive(true);
			devil_equipBtn.SetActive(true);
			GameData.SetDevilMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnTiePurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			tie_purchasePanelBuyBtn.SetActive(false);
			tie_cash.SetActive(false);
			tie_cashText.SetActive(false);
			tie_ItemPurchased.SetActive(true);
			tie_equipBtn.SetActive(true);
			GameData.SetTie();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	public void OnWingsPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			wings_purchasePanelBuyBtn.SetActive(false);
			wings_cash.SetActive(false);
			wings_cashText.SetActive(false);
			wings_ItemPurchased.SetActive(true);
			wings_equipBtn.SetActive(true);
			GameData.SetWings();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnBunnyEarsPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			bunnyEars_purchasePanelBuyBtn.SetActive(false);
			bunnyEars_cash.SetActive(false);
			bunnyEars_cashText.SetActive(false);
			bunnyEars_ItemPurchased.SetActive(true);
			bunnyEars_equipBtn.SetActive(true);
			GameData.SetBunnyEars();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnShadesPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			shades_purchasePanelBuyBtn.SetActive(false);
			shades_cash.SetActive(false);
			shades_cashText.SetActive(false);
			shades_ItemPurchased.SetActive(true);
			shades_equipBtn.SetActive(true);
			GameData.SetShades();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnSkullMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			skull_purchasePanelBuyBtn.SetActive(false);
			skull_cash.SetActive(false);
			skull_cashText.SetActive(false);
			skull_ItemPurchased.SetActive(true);
			skull_equipBtn.SetActive(true);
			GameData.SetSkullMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnJokerMaskPurchaseBtnPressed(int price)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= price)
		{
			joker_purchasePanelBuyBtn.SetActive(false);
			joker_cash.SetActive(false);
			joker_cashText.SetActive(false);
			joker_ItemPurchased.SetActive(true);
			joker_equipBtn.SetActive(true);
			GameData.SetJokerMask();
			GameData.SetCash(GameData.GetCash() - price);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	/// <summary>
	/// Remembers whether the mission briefing was open so that OnStoreBackBtn can restore it. It
	/// then hides every gameplay canvas and the minimap, enables the store camera and opens on the
	/// armory tab. timeScale is left unchanged.
	/// </summary>
	public void OnStoreBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		AudioListener.volume = 0;
		StoreCam.enabled = true;
		ArmoryPanel.SetActive(true);
		StatsPanel.SetActive(false);
		OutfitsPanel.SetActive(false);
		MissionDetailActivationCheck = missionDetailsScreen.activeInHierarchy;
		missionDetailsScreen.SetActive(false);
		FindObjectOfType<GameUI>().panels.miniMap.SetActive(false);
		foreach (GameObject g in Canvases)
		{
			g.SetActive(false);
		}
		StoreObject.SetActive(true);
		StoreCanvas.SetActive(true);
		PreviousPlayer.transform.position = Player.transform.position;
		PreviousPlayer.transform.rotation = Player.transform.rotation;
	}

	/// <summary>
	/// MatchPlayerPurchase runs first, so the new outfit object is the active one tagged Player
	/// when DrawLine looks it up. FindGameObjectWithTag skips inactive objects, so reordering these
	/// steps would hand DrawLine a stale or missing player.
	/// </summary>
	public void OnStoreBackBtn()
	{
		MatchPlayerPurchase();
		AudioListener.volume = 1;

		sound_m.ButtonClickSound.Play();
		foreach (GameObject g in Canvases)
		{
			g.SetActive(true);
		}
		StoreCam.enabled = false;
		StoreObject.SetActive(false);
		StoreCanvas.SetActive(false);
		DisablePurchasePanels();
		missionDetailsScreen.SetActive(MissionDetailActivationCheck);
		FindObjectOfType<GameUI>().panels.miniMap.SetActive(true);
		FindObjectOfType<bl_MiniMap>().UpdateTarget();
		//Reset Cash
		CashText.text = GameData.GetCash().ToString();

		DrawLine.Instance.Player = GameObject.FindGameObjectWithTag("Player");
		DrawLine.Instance._origin = ActivePlayerMasks.Instance.Origin;
	}


	/// <summary>
	/// Chooses the outfit object from the current character's array at equipped outfit minus 1;
	/// player 2 with outfit 4 uses TrevorOutfits[3]. A player id outside 1 to 3 keeps whatever
	/// m_updatedPlayer already held. The new body takes the old one's pose, becomes the camera
	/// target and replaces Player here and on the spawner.
	/// </summary>
	void MatchPlayerPurchase()
	{
		spawner.Player.SetActive(false);

		int player = GameData.GetCurrentPlayer();
		if (player == 1)
		{
			m_updatedPlayer = spawner.MichealOutfits[GameData.GetOutfitEquipped() - 1];
		}
		else if (player == 2)
		{
			m_updatedPlayer = spawner.TrevorOutfits[GameData.GetOutfitEquipped() - 1];
		}
		else if (player == 3)
		{
			m_updatedPlayer = spawner.FranklinOutfits[GameData.GetOutfitEquipped() - 1];
		}
		m_updatedPlayer.SetActive(true);
		m_updatedPlayer.transform.position = spawner.Player.transform.position;
		m_updatedPlayer.transform.rotation = spawner.Player.transform.rotation;
		m_playerCamera.target = m_updatedPlayer.transform;
		LevelSpawner.Instance.Player = m_updatedPlayer;
		Player = m_updatedPlayer;
		ActivePlayerMasks m_activemask = m_updatedPlayer.GetComponent<ActivePlayerMasks>();
		// Every mask is turned off first; a saved mask of 0 means none, otherwise slot mask minus
		// 1 is shown.
		for (int i = 0; i < m_activemask.Masks.Length; i++)
		{
			m_activemask.Masks[i].SetActive(false);
		}

		if (GameData.GetMaskEquipped() > 0)
		{
			m_activemask.Masks[GameData.GetMaskEquipped() - 1].SetActive(true);
		}

		// Renderer.materials returns a copy of the array, so the change only takes effect when the
		// array is assigned back below. A saved value of 100 falls back to the first eye material;
		// any other value is used as a 1-based index.
		Material[] m = m_activemask.eye.materials;

		if (GameData.GetEyesMaterial() != 100)
		{
			m[0] = m_activemask.eyes[GameData.GetEyesMaterial() - 1];
		}
		else
		{
			m[0] = m_activemask.eyes[0];
		}

		m_activemask.eye.materials = m;

		DrawLine.Instance._origin = FindObjectOfType<ActivePlayerMasks>().Origin;
	}

	/// <summary>
	/// Each tab handler shows its own panel, hides the other three, resyncs the preview model from
	/// saved choices and clears any open buy or equip buttons.
	/// </summary>
	public void OnEyesBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ArmoryPanel.SetActive(false);
		OutfitsPanel.SetActive(false);
		StatsPanel.SetActive(false);
		EyesPanel.SetActive(true);

		MatchPurchasedItems();
		DisablePurchasePanels();

	}
	public void OnStatsBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ArmoryPanel.SetActive(false);
		OutfitsPanel.SetActive(false);
		StatsPanel.SetActive(true);
		EyesPanel.SetActive(false);

		MatchPurchasedItems();
		DisablePurchasePanels();
	}
	public void OnOutfitsBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ArmoryPanel.SetActive(false);
		OutfitsPanel.SetActive(true);
		StatsPanel.SetActive(false);
		EyesPanel.SetActive(false);

		MatchPurchasedItems();
		DisablePurchasePanels();
	}
	public void OnArmoryBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ArmoryPanel.SetActive(true);
		OutfitsPanel.SetActive(false);
		StatsPanel.SetActive(false);
		EyesPanel.SetActive(false);

		MatchPurchasedItems();
		DisablePurchasePanels();
	}

	/// <summary>
	/// Opens the pistol purchase panel. OnPistolBuyPanelBackBtn closes it, and every other weapon
	/// has the same open and back pair below.
	/// </summary>
	public void OnPistolBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		pistolBuyPanel.SetActive(true);
	}
	/// <summary>
	/// Among weapon buttons, this covers only pistol, rifle and bat. The other weapons' buttons are
	/// hidden by DisableAllArmoryPurchaseBtns.
	/// </summary>
	public void DisablePurchasePanels()
	{
		pistolBuyBtn.SetActive(false);
		rifleBuyBtn.SetActive(false);
		batBuyBtn.SetActive(false);

		BlueShirtBuyBtn.SetActive(false);
		OpenShirtBuyBtn.SetActive(false);
		FloralBuyBtn.SetActive(false);
		JacketBuyBtn.SetActive(false);

		catBuyBtn.SetActive(false);
		jokerBuyBtn.SetActive(false);
		sawBuyBtn.SetActive(false);
		devilBuyBtn.SetActive(false);
		buddhaBuyBtn.SetActive(false);
		skullBuyBtn.SetActive(false);

		pistolEquipBtn.SetActive(false);
		rifleEquipBtn.SetActive(false);
		batEquipBtn.SetActive(false);


		wingsBuyBtn.SetActive(false);
		bunnyEarsBuyBtn.SetActive(false);
		tieBuyBtn.SetActive(false);
		shadesBuyBtn.SetActive(false);


		Eyes1BuyPanel.SetActive(false);
		Eyes2BuyPanel.SetActive(false);
		Eyes3BuyPanel.SetActive(false);
		Eyes4BuyPanel.SetActive(false);
	}


	/// <summary>
	/// SetEyesMaterial both records the purchase and selects the eye, and it is a single saved
	/// value. Buying eye 2 after eye 1 therefore stores 2, and Store_EyeSelectBtn then shows eye 1
	/// as unpurchased again.
	/// </summary>
	public void OnEye1ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetEyesMaterial(1);
			eye1_equipBtn.SetActive(true);
			eye1_purchasePanelBuyBtn.SetActive(false);
			GameData.SetCash(GameData.GetCash() - value);
			eye1_ItemPurchased.SetActive(true);
			eye1_cash.SetActive(false);
			eye1_cashText.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	public void OnEye2ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetEyesMaterial(2);
			eye2_equipBtn.SetActive(true);
			eye2_purchasePanelBuyBtn.SetActive(false);
			GameData.SetCash(GameData.GetCash() - value);
			eye2_ItemPurchased.SetActive(true);
			eye2_cash.SetActive(false);
			eye2_cashText.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	public void OnEye3ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetEyesMaterial(3);
			eye3_equipBtn.SetActive(true);
			eye3_purchasePanelBuyBtn.SetActive(false);
			GameData.SetCash(GameData.GetCash() - value);
			eye3_ItemPurchased.SetActive(true);
			eye3_cash.SetActive(false);
			eye3_cashText.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	public void OnEye4ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetEyesMaterial(4);
			eye4_equipBtn.SetActive(true);
			eye4_purchasePanelBuyBtn.SetActive(false);
			GameData.SetCash(GameData.GetCash() - value);
			eye4_ItemPurchased.SetActive(true);
			eye4_cash.SetActive(false);
			eye4_cashText.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}
	/// <summary>
	/// Pistol, rifle, bat and bazooka purchases also mark the weapon as equipped in GameData. The
	/// melee and other gun purchases only save ownership.
	/// </summary>
	public void OnPistolConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetPistolStatus();
			pistolBuyBtn.SetActive(false);
			pistolEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			purchasedPanelBuy_pistol.SetActive(false);
			ItemPurchased_pistol.SetActive(true);
			CashPistol.SetActive(false);
			CashTextPistol.SetActive(false);
			GameData.SetPistolEquipped();
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	/// <summary>
	/// The purchased badges and buy-panel buttons for each weapon are swapped by that weapon's
	/// confirm handler.
	/// </summary>
	public GameObject ItemPurchased_pistol;
	public GameObject ItemPurchased_bat;
	public GameObject ItemPurchased_rifle;
	public GameObject ItemPurchased_ar15;
	public GameObject ItemPurchased_ak47;
	public GameObject ItemPurchased_bullpup;
	public GameObject ItemPurchased_havy;
	public GameObject ItemPurchased_bazooka;

	public GameObject purchasedPanelBuy_pistol;
	public GameObject purchasedPanelBuy_bat;
	public GameObject purchasedPanelBuy_rifle;
	public GameObject purchasedPanelBuy_ar15;
	public GameObject purchasedPanelBuy_ak47;
	public GameObject purchasedPanelBuy_havy;
	public GameObject purchasedPanelBuy_bullpup;
	public GameObject purchasedPanelBuy_Bazooka;

	public GameObject ItemPurchased_spear;
	public GameObject ItemPurchased_crowbar;
	public GameObject ItemPurchased_sword;
	public GameObject ItemPurchased_axe;
	public GameObject ItemPurchased_hammer;

	public GameObject purchasedPanelBuy_spear;
	public GameObject purchasedPanelBuy_crowbar;
	public GameObject purchasedPanelBuy_sword;
	public GameObject purchasedPanelBuy_axe;
	public GameObject purchasedPanelBuy_hammer;

	public void OnPistolBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		pistolBuyPanel.SetActive(false);
	}

	public void OnRifleBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		rifleBuyPanel.SetActive(true);
	}
	public void OnRifleConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetRifleStatus();
			rifleBuyBtn.SetActive(false);
			rifleEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_rifle.SetActive(true);
			purchasedPanelBuy_rifle.SetActive(false);
			CashRifle.SetActive(false);
			CashTextRifle.SetActive(false);
			GameData.SetRifleEquipped();
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}

	public void OnRifleBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		rifleBuyPanel.SetActive(false);
	}

	public void OnBatBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		batBuyPanel.SetActive(true);
	}
	public void OnBatConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetBatStatus();
			batBuyBtn.SetActive(false);
			batEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_bat.SetActive(true);
			purchasedPanelBuy_bat.SetActive(false);
			CashBat.SetActive(false);
			CashTextBat.SetActive(false);
			GameData.SetBatEquipped();
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnBatBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		batBuyPanel.SetActive(false);
	}

	public void OnBazookaBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		bazookaBuyPanel.SetActive(true);
	}
	public void OnBazookaConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetBazookaStatus();
			bazookaBuyBtn.SetActive(false);
			bazookaEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_bazooka.SetActive(true);
			purchasedPanelBuy_Bazooka.SetActive(false);
			CashBazooka.SetActive(false);
			CashTextBazooka.SetActive(false);
			GameData.SetBazookaEquipped();
		}
		else
		{
			CantBuy.SetActive(true);
		}


	}


	public void OnBazookaBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		bazookaBuyPanel.SetActive(false);
	}
	//Melee
	public void OnSpearBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		spearBuyPanel.SetActive(true);
	}
	/// <summary>
	/// Saves ownership only; no equipped flag is set for the spear. The sword, axe, hammer,
	/// crowbar, AK47, bullpup, heavy and AR15 confirms follow the same pattern.
	/// </summary>
	public void OnSpearConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetSpearStatus();
			spearBuyBtn.SetActive(false);
			spearEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_spear.SetActive(true);
			purchasedPanelBuy_spear.SetActive(false);
			CashSpear.SetActive(false);
			CashTextSpear.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnSpearBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		spearBuyPanel.SetActive(false);
	}
	public void OnSwordBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		swordBuyPanel.SetActive(true);
	}
	public void OnSwordConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetSwordStatus();
			swordBuyBtn.SetActive(false);
			swordEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_sword.SetActive(true);
			purchasedPanelBuy_sword.SetActive(false);
			CashSword.SetActive(false);
			CashTextSword.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnSwordBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		swordBuyPanel.SetActive(false);
	}
	public void OnAxeBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		axeBuyPanel.SetActive(true);
	}
	public void OnAxeConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetAxeStatus();
			axeBuyBtn.SetActive(false);
			axeEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_axe.SetActive(true);
			purchasedPanelBuy_axe.SetActive(false);
			CashAxe.SetActive(false);
			CashTextAxe.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnAxeBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		axeBuyPanel.SetActive(false);
	}
	public void OnHammerBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		hammerBuyPanel.SetActive(true);
	}
	public void OnHammerConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetHammerStatus();
			hammerBuyBtn.SetActive(false);
			hammerEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_hammer.SetActive(true);
			purchasedPanelBuy_hammer.SetActive(false);
			CashHammer.SetActive(false);
			CashTextHammer.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnHammerBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		hammerBuyPanel.SetActive(false);
	}
	public void OnCrowbarBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		crowbarBuyPanel.SetActive(true);
	}

	public void OnCrowbarConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetCrowbarStatus();
			crowbarBuyBtn.SetActive(false);
			crowbarEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_crowbar.SetActive(true);
			purchasedPanelBuy_crowbar.SetActive(false);
			CashCrowbar.SetActive(false);
			CashTextCrowbar.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnCrowbarBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		crowbarBuyPanel.SetActive(false);
	}

	//end of melee

	public void OnAK47BuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ak47BuyPanel.SetActive(true);
	}

	public void OnAK47ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetAk47Status();
			ak47BuyBtn.SetActive(false);
			ak47EquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_ak47.SetActive(true);
			purchasedPanelBuy_ak47.SetActive(false);
			CashAk47.SetActive(false);
			CashTextAk47.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnAK47BuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		ak47BuyPanel.SetActive(false);
	}
	public void OnBullpupBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		bullpupbuyPanel.SetActive(true);
	}
	public void OnBullpupConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetBullpupStatus();
			bullpupBuyBtn.SetActive(false);
			bullpupEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_bullpup.SetActive(true);
			purchasedPanelBuy_bullpup.SetActive(false);
			CashBullpup.SetActive(false);
			CashTextBullpup.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnBullpupBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		bullpupbuyPanel.SetActive(false);
	}
	public void OnHavyBuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		havyBuyPanel.SetActive(true);
	}

	public void OnHavyConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetHavyStatus();
			havyBuyBtn.SetActive(false);
			havyEquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_havy.SetActive(true);
			purchasedPanelBuy_havy.SetActive(false);
			CashHavy.SetActive(false);
			CashTextHavy.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnHavyBuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		havyBuyPanel.SetActive(false);
	}

	public void OnAR15BuyBtnPressed()
	{
		sound_m.ButtonClickSound.Play();
		ar15buyPanel.SetActive(true);
	}
	public void OnAR15ConfirmBtnPressed(int value)
	{
		sound_m.ButtonClickSound.Play();
		if (GameData.GetCash() >= value)
		{
			GameData.SetAr15Status();
			ar15BuyBtn.SetActive(false);
			ar15EquipBtn.SetActive(true);
			GameData.SetCash(GameData.GetCash() - value);
			ItemPurchased_ar15.SetActive(true);
			purchasedPanelBuy_ar15.SetActive(false);
			CashAR15.SetActive(false);
			CashTextAR15.SetActive(false);
		}
		else
		{
			CantBuy.SetActive(true);
		}
	}


	public void OnAR15BuyPanelBackBtn()
	{
		sound_m.ButtonClickSound.Play();
		ar15buyPanel.SetActive(false);
	}


	/// <summary>
	/// Price icon and price label per weapon, hidden by the matching confirm handler once the
	/// weapon is bought.
	/// </summary>
	public GameObject CashPistol;
	public GameObject CashTextPistol;
	public GameObject CashBat;
	public GameObject CashTextBat;
	public GameObject CashRifle;
	public GameObject CashTextRifle;
	public GameObject CashTextBazooka;
	public GameObject CashTextHavy;
	public GameObject CashTextAR15;
	public GameObject CashTextAk47;
	public GameObject CashTextBullpup;
	public GameObject CashBazooka;
	public GameObject CashAR15;
	public GameObject CashAk47;
	public GameObject CashHavy;
	public GameObject CashBullpup;
	public GameObject CashSpear;
	public GameObject CashCrowbar;
	public GameObject CashSword;
	public GameObject CashAxe;
	public GameObject CashHammer;

	public GameObject CashTextSpear;
	public GameObject CashTextCrowbar;
	public GameObject CashTextSword;
	public GameObject CashTextHammer;
	public GameObject CashTextAxe;

	/// <summary>
	/// Preview character in the store whose outfit arrays the shirt selector and
	/// MatchPurchasedItems toggle.
	/// </summary>
	public PlayerInStore storePlayer;
	/// <summary>
	/// value is 1-based: 1 bat, 2 pistol, 3 rifle, 4 bazooka, 5 spear, 6 sword, 7 axe, 8 hammer, 9
	/// crowbar, 10 AK47, 11 bullpup, 12 heavy, 13 AR15. The preview weapon weapons[value - 1] is
	/// shown before the branch, so value 0 throws. Here a status of 0 shows the buy button, and any
	/// other status shows equip.
	/// </summary>
	public void Store_WeaponSelectBtn(int value)
	{
		sound_m.ButtonClickSound.Play();

		GameObject ChangeEquippedStuff = FindObjectOfType<ChangeMasks>().gameObject;
		GameObject[] weapons = ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons;

		for (int i = 0; i < weapons.Length; i++)
		{
			weapons[i].SetActive(false);
		}
		weapons[value - 1].SetActive(true);


		if (value == 1)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetBatStatus() == 0)
			{
				batBuyBtn.SetActive(true);
				batEquipBtn.SetActive(false);
			}
			else
			{
				batBuyBtn.SetActive(false);
				batEquipBtn.SetActive(true);
			}

		}
		else if (value == 2)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetPistolStatus() == 0)
			{
				pistolBuyBtn.SetActive(true);
				pistolEquipBtn.SetActive(false);
			}
			else
			{
				pistolBuyBtn.SetActive(false);
				pistolEquipBtn.SetActive(true);
			}

		}
		else if (value == 3)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetRifleStatus() == 0)
			{
				rifleBuyBtn.SetActive(true);
				rifleEquipBtn.SetActive(false);
			}
			else
			{
				rifleBuyBtn.SetActive(false);
				rifleEquipBtn.SetActive(true);
			}
		}
		else if (value == 4)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetBazookaStatus() == 0)
			{
				bazookaBuyBtn.SetActive(true);
				bazookaEquipBtn.SetActive(false);
			}
			else
			{
				bazookaBuyBtn.SetActive(false);
				bazookaEquipBtn.SetActive(true);
			}
		}
		else if (value == 5)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetSpearStatus() == 0)
			{
				spearBuyBtn.SetActive(true);
				spearEquipBtn.SetActive(false);
			}
			else
			{
				spearBuyBtn.SetActive(false);
				spearEquipBtn.SetActive(true);
			}
		}

		else if (value == 6)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetSwordStatus() == 0)
			{
				swordBuyBtn.SetActive(true);
				swordEquipBtn.SetActive(false);
			}
			else
			{
				swordBuyBtn.SetActive(false);
				swordEquipBtn.SetActive(true);
			}
		}

		else if (value == 7)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetAxeStatus() == 0)
			{
				axeBuyBtn.SetActive(true);
				axeEquipBtn.SetActive(false);
			}
			else
			{
				axeBuyBtn.SetActive(false);
				axeEquipBtn.SetActive(true);
			}
		}

		else if (value == 8)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetHammerStatus() == 0)
			{
				hammerBuyBtn.SetActive(true);
				hammerEquipBtn.SetActive(false);
			}
			else
			{
				hammerBuyBtn.SetActive(false);
				hammerEquipBtn.SetActive(true);
			}
		}

		else if (value == 9)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetCrowbarStatus() == 0)
			{
				crowbarBuyBtn.SetActive(true);
				crowbarEquipBtn.SetActive(false);
			}
			else
			{
				crowbarBuyBtn.SetActive(false);
				crowbarEquipBtn.SetActive(true);
			}
		}
		else if (value == 10)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetAk47Status() == 0)
			{
				ak47BuyBtn.SetActive(true);
				ak47EquipBtn.SetActive(false);
			}
			else
			{
				ak47BuyBtn.SetActive(false);
				ak47EquipBtn.SetActive(true);
			}
		}
		else if (value == 11)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetBullpupStatus() == 0)
			{
				bullpupBuyBtn.SetActive(true);
				bullpupEquipBtn.SetActive(false);
			}
			else
			{
				bullpupBuyBtn.SetActive(false);
				bullpupEquipBtn.SetActive(true);
			}
		}

		else if (value == 12)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetHavyStatus() == 0)
			{
				havyBuyBtn.SetActive(true);
				havyEquipBtn.SetActive(false);
			}
			else
			{
				havyBuyBtn.SetActive(false);
				havyEquipBtn.SetActive(true);
			}
		}

		else if (value == 13)
		{
			DisableAllArmoryPurchaseBtns();
			if (GameData.GetAr15Status() == 0)
			{
				ar15BuyBtn.SetActive(true);
				ar15EquipBtn.SetActive(false);
			}
			else
			{
				ar15BuyBtn.SetActive(false);
				ar15EquipBtn.SetActive(true);
			}
		}
		else
		{
			DisableAllArmoryPurchaseBtns();
		}
	}


	/// <summary>
	/// Clears every armory buy and equip button, so each branch of Store_WeaponSelectBtn can then
	/// show only its own pair.
	/// </summary>
	public void DisableAllArmoryPurchaseBtns()
	{
		bazookaBuyBtn.SetActive(false);
		batBuyBtn.SetActive(false);
		pistolBuyBtn.SetActive(false);
		rifleBuyBtn.SetActive(false);
		spearBuyBtn.SetActive(false);
		swordBuyBtn.SetActive(false);
		axeBuyBtn.SetActive(false);
		hammerBuyBtn.SetActive(false);
		crowbarBuyBtn.SetActive(false);
		ak47BuyBtn.SetActive(false);
		bullpupBuyBtn.SetActive(false);
		havyBuyBtn.SetActive(false);
		ar15BuyBtn.SetActive(false);

		batEquipBtn.SetActive(false);
		pistolEquipBtn.SetActive(false);
		rifleEquipBtn.SetActive(false);
		bazookaEquipBtn.SetActive(false);
		spearEquipBtn.SetActive(false);
		swordEquipBtn.SetActive(false);
		axeEquipBtn.SetActive(false);
		hammerEquipBtn.SetActive(false);
		crowbarEquipBtn.SetActive(false);
		ak47EquipBtn.SetActive(false);
		bullpupEquipBtn.SetActive(false);
		havyEquipBtn.SetActive(false);
		ar15EquipBtn.SetActive(false);


	}

	/// <summary>
	/// Every outfit of all three preview characters is hidden, then the current character's outfit
	/// at value minus 1 is shown. An unknown player id shows the first outfit of player 1
	/// regardless of value. Values 2 to 5 show the matching buy row with equip or buy according to
	/// saved ownership; any other value hides all four rows. Player 3 with value 4, for example,
	/// shows FranklinOutfits[3] and the jacket row.
	/// </summary>
	public void Store_ShirtSelectBtn(int value)
	{
		sound_m.ButtonClickSound.Play();

		int player = GameData.GetCurrentPlayer();
		for (int i = 0; i < storePlayer.MichealOutfits.Length; i++)
		{

			storePlayer.MichealOutfits[i].SetActive(false);
		}
		for (int j = 0; j < storePlayer.TrevorOutfits.Length; j++)
		{
			storePlayer.TrevorOutfits[j].SetActive(false);
		}
		for (int k = 0; k < storePlayer.FranklinOutfits.Length; k++)
		{
			storePlayer.FranklinOutfits[k].SetActive(false);
		}

		switch (player)
		{
			case 1:
				storePlayer.MichealOutfits[value - 1].SetActive(true);
				break;
			case 2:
				storePlayer.TrevorOutfits[value - 1].SetActive(true);
				break;
			case 3:
				storePlayer.FranklinOutfits[value - 1].SetActive(true);
				break;
			default:
				storePlayer.MichealOutfits[0].SetActive(true);
				break;
		}

		switch (value)
		{
			case 2:

				if (GameData.GetOpenShirt() == 1)
				{
					open_purchasePanelBuyBtn.SetActive(false);
					open_equipBtn.SetActive(true);
				}
				else
				{
					open_equipBtn.SetActive(false);
					open_purchasePanelBuyBtn.SetActive(true);
				}
				OpenShirtBuyBtn.SetActive(true);
				JacketBuyBtn.SetActive(false);
				BlueShirtBuyBtn.SetActive(false);
				FloralBuyBtn.SetActive(false);
				break;
			case 3:

				if (GameData.GetBlueShirt() == 1)
				{
					blue_purchasePanelBuyBtn.SetActive(false);
					blue_equipBtn.SetActive(true);
				}
				else
				{
					blue_purchasePanelBuyBtn.SetActive(true);
					blue_equipBtn.SetActive(false);
				}

				BlueShirtBuyBtn.SetActive(true);
				OpenShirtBuyBtn.SetActive(false);
				JacketBuyBtn.SetActive(false);
				FloralBuyBtn.SetActive(false);
				break;
			case 4:
				if (GameData.GetJacket() == 1)
				{
					jacket_purchasePanelBuyBtn.SetActive(false);
					jacket_equipBtn.SetActive(true);
				}
				else
				{
					jacket_purchasePanelBuyBtn.SetActive(true);
					jacket_equipBtn.SetActive(false);
				}

				JacketBuyBtn.SetActive(true);
				OpenShirtBuyBtn.SetActive(false);
				BlueShirtBuyBtn.SetActive(false);
				FloralBuyBtn.SetActive(false);
				break;

			case 5:
				if (GameData.GetFloralShirt() == 1)
				{
					floral_purchasePanelBuyBtn.SetActive(false);
					floral_equipBtn.SetActive(true);
				}
				else
				{
					floral_purchasePanelBuyBtn.SetActive(true);
					floral_equipBtn.SetActive(false);
				}

				FloralBuyBtn.SetActive(true);
				OpenShirtBuyBtn.SetActive(false);
				BlueShirtBuyBtn.SetActive(false);
				JacketBuyBtn.SetActive(false);
				break;
			default:
				FloralBuyBtn.SetActive(false);
				OpenShirtBuyBtn.SetActive(false);
				BlueShirtBuyBtn.SetActive(false);
				JacketBuyBtn.SetActive(false);

				break;
		}
	}

	/// <summary>
	/// Previews mask slot value minus 1 on the store model. DisableAllMasksBuyBtns runs before the
	/// chosen button is shown, because that helper would otherwise hide it again. The default
	/// branch leaves every row hidden.
	/// </summary>
	public void Store_MaskSelectBtn(int value)
	{
		sound_m.ButtonClickSound.Play();
		GameObject ChangeEquippedStuff = FindObjectOfType<ChangeMasks>().gameObject;
		GameObject[] masks = ChangeEquippedStuff.GetComponent<ChangeMasks>().Masks;

		for (int i = 0; i < masks.Length; i++)
		{
			masks[i].SetActive(false);
		}
		masks[value - 1].SetActive(true);
		switch (value)
		{
			case 1:
				if (GameData.GetCatMask() == 1)
				{
					cat_purchasePanelBuyBtn.SetActive(false);
					cat_equipBtn.SetActive(true);
				}
				else
				{
					cat_purchasePanelBuyBtn.SetActive(true);
					cat_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				catBuyBtn.SetActive(true);
				break;
			case 2:
				if (GameData.GetBuddhaMask() == 1)
				{
					buddha_purchasePanelBuyBtn.SetActive(false);
					buddha_equipBtn.SetActive(true);
				}
				else
				{
					buddha_purchasePanelBuyBtn.SetActive(true);
					buddha_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				buddhaBuyBtn.SetActive(true);
				break;
			case 3:
				if (GameData.GetSawMask() == 1)
				{
					saw_purchasePanelBuyBtn.SetActive(false);
					saw_equipBtn.SetActive(true);
				}
				else
				{
					saw_purchasePanelBuyBtn.SetActive(true);
					saw_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				sawBuyBtn.SetActive(true);
				break;

			case 4:
				if (GameData.GetJokerMask() == 1)
				{
					joker_purchasePanelBuyBtn.SetActive(false);
					joker_equipBtn.SetActive(true);
				}
				else
				{
					joker_purchasePanelBuyBtn.SetActive(true);
					joker_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				jokerBuyBtn.SetActive(true);
				break;

			case 5:
				if (GameData.GetSkullMask() == 1)
				{
					skull_purchasePanelBuyBtn.SetActive(false);
					skull_equipBtn.SetActive(true);
				}
				else
				{
					skull_purchasePanelBuyBtn.SetActive(true);
					skull_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				skullBuyBtn.SetActive(true);
				break;

			case 6:
				if (GameData.GetDevilMask() == 1)
				{
					devil_purchasePanelBuyBtn.SetActive(false);
					devil_equipBtn.SetActive(true);
				}
				else
				{
					devil_purchasePanelBuyBtn.SetActive(true);
					devil_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				devilBuyBtn.SetActive(true);
				break;

			case 7:
				if (GameData.GetTie() == 1)
				{
					tie_purchasePanelBuyBtn.SetActive(false);
					tie_equipBtn.SetActive(true);
				}
				else
				{
					tie_purchasePanelBuyBtn.SetActive(true);
					tie_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				tieBuyBtn.SetActive(true);
				break;
			case 8:
				if (GameData.GetWings() == 1)
				{
					wings_purchasePanelBuyBtn.SetActive(false);
					wings_equipBtn.SetActive(true);
				}
				else
				{
					wings_purchasePanelBuyBtn.SetActive(true);
					wings_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				wingsBuyBtn.SetActive(true);
				break;

			case 9:
				if (GameData.GetBunnyEars() == 1)
				{
					bunnyEars_purchasePanelBuyBtn.SetActive(false);
					bunnyEars_equipBtn.SetActive(true);
				}
				else
				{
					bunnyEars_purchasePanelBuyBtn.SetActive(true);
					bunnyEars_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				bunnyEarsBuyBtn.SetActive(true);
				break;

			case 10:
				if (GameData.GetShades() == 1)
				{
					shades_purchasePanelBuyBtn.SetActive(false);
					shades_equipBtn.SetActive(true);
				}
				else
				{
					shades_purchasePanelBuyBtn.SetActive(true);
					shades_equipBtn.SetActive(false);
				}
				DisableAllMasksBuyBtns();
				shadesBuyBtn.SetActive(true);
				break;
			default:
				DisableAllMasksBuyBtns();
				break;
		}

	}

	/// <summary>
	/// Hides every mask and accessory buy row, including tie, wings, bunny ears and shades.
	/// </summary>
	void DisableAllMasksBuyBtns()
	{
		sawBuyBtn.SetActive(false);
		catBuyBtn.SetActive(false);
		buddhaBuyBtn.SetActive(false);
		jokerBuyBtn.SetActive(false);
		skullBuyBtn.SetActive(false);
		devilBuyBtn.SetActive(false);
		tieBuyBtn.SetActive(false);
		wingsBuyBtn.SetActive(false);
		bunnyEarsBuyBtn.SetActive(false);
		shadesBuyBtn.SetActive(false);
	}

	/// <summary>
	/// The preview material changes before any checks, again writing back the copied materials
	/// array. An eye counts as owned only when the single saved value equals this index, so only
	/// one eye ever shows as purchased. Values outside 1 to 4 change the preview but leave the
	/// panels as they were.
	/// </summary>
	public void Store_EyeSelectBtn(int value)
	{
		sound_m.ButtonClickSound.Play();
		GameObject ChangeEquippedStuff = FindObjectOfType<ChangeMasks>().gameObject;
		Material[] m = ChangeEquippedStuff.GetComponent<ChangeMasks>().eye.materials;
		m[0] = ChangeEquippedStuff.GetComponent<ChangeMasks>().eyes[value - 1];
		ChangeEquippedStuff.GetComponent<ChangeMasks>().eye.materials = m;

		switch (value)
		{
			case 1:
				if (GameData.GetEyesMaterial() == 1)
				{
					eye1_purchasePanelBuyBtn.SetActive(false);
					eye1_equipBtn.SetActive(true);
					eye1_ItemPurchased.SetActive(true);
					eye1_cash.SetActive(false);
					eye1_cashText.SetActive(false);
				}
				else
				{
					eye1_purchasePanelBuyBtn.SetActive(true);
					eye1_equipBtn.SetActive(false);
					eye1_equippedText.SetActive(false);
					eye1_ItemPurchased.SetActive(false);
					eye1_cash.SetActive(true);
					eye1_cashText.SetActive(true);
				}
				Eyes1BuyPanel.SetActive(true);
				Eyes2BuyPanel.SetActive(false);
				Eyes3BuyPanel.SetActive(false);
				Eyes4BuyPanel.SetActive(false);
				break;

			case 2:

				if (GameData.GetEyesMaterial() == 2)
				{
					eye2_purchasePanelBuyBtn.SetActive(false);
					eye2_equipBtn.SetActive(true);
					eye2_ItemPurchased.SetActive(true);
					eye2_cash.SetActive(false);
					eye2_cashText.SetActive(false);
				}
				else
				{
					eye2_purchasePanelBuyBtn.SetActive(true);
					eye2_equipBtn.SetActive(false);
					eye2_equippedText.SetActive(false);
					eye2_ItemPurchased.SetActive(false);
					eye2_cash.SetActive(true);
					eye2_cashText.SetActive(true);
				}
				Eyes1BuyPanel.SetActive(false);
				Eyes2BuyPanel.SetActive(true);
				Eyes3BuyPanel.SetActive(false);
				Eyes4BuyPanel.SetActive(false);

				break;

			case 3:


				if (GameData.GetEyesMaterial() == 3)
				{
					eye3_purchasePanelBuyBtn.SetActive(false);
					eye3_equipBtn.SetActive(true);
					eye3_ItemPurchased.SetActive(true);
					eye3_cash.SetActive(false);
					eye3_cashText.SetActive(false);
				}
				else
				{
					eye3_purchasePanelBuyBtn.SetActive(true);
					eye3_equipBtn.SetActive(false);
					eye3_equippedText.SetActive(false);

					eye3_ItemPurchased.SetActive(false);
					eye3_cash.SetActive(true);
					eye3_cashText.SetActive(true);
				}

				Eyes1BuyPanel.SetActive(false);
				Eyes2BuyPanel.SetActive(false);
				Eyes3BuyPanel.SetActive(true);
				Eyes4BuyPanel.SetActive(false);
				break;

			case 4:


				if (GameData.GetEyesMaterial() == 4)
				{
					eye4_purchasePanelBuyBtn.SetActive(false);
					eye4_equipBtn.SetActive(true);
					eye4_ItemPurchased.SetActive(true);
					eye4_cash.SetActive(false);
					eye4_cashText.SetActive(false);
				}
				else
				{
					eye4_purchasePanelBuyBtn.SetActive(true);
					eye4_equipBtn.SetActive(false);
					eye4_equippedText.SetActive(false);

					eye4_ItemPurchased.SetActive(false);
					eye4_cash.SetActive(true);
					eye4_cashText.SetActive(true);
				}
				Eyes1BuyPanel.SetActive(false);
				Eyes2BuyPanel.SetActive(false);
				Eyes3BuyPanel.SetActive(false);
				Eyes4BuyPanel.SetActive(true);
				break;
		}
	}


	/// <summary>
	/// Resets the store preview to the saved state: eyes (100 meaning the first material), the
	/// equipped mask, one weapon and the current outfit. Weapon priority is rifle over pistol over
	/// bat, at slots 2, 1 and 0, matching Store_WeaponSelectBtn's numbering; if none of those is
	/// equipped, no weapon is shown.
	/// </summary>
	void MatchPurchasedItems()
	{
		GameObject ChangeEquippedStuff = FindObjectOfType<ChangeMasks>().gameObject;
		Material[] m = ChangeEquippedStuff.GetComponent<ChangeMasks>().eye.materials;

		if (GameData.GetEyesMaterial() != 100)
		{
			m[0] = ChangeEquippedStuff.GetComponent<ChangeMasks>().eyes[GameData.GetEyesMaterial() - 1];
		}
		else
		{
			m[0] = ChangeEquippedStuff.GetComponent<ChangeMasks>().eyes[0];
		}

		ChangeEquippedStuff.GetComponent<ChangeMasks>().eye.materials = m;


		for (int i = 0; i < ChangeEquippedStuff.GetComponent<ChangeMasks>().Masks.Length; i++)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().Masks[i].SetActive(false);
		}

		if (GameData.GetMaskEquipped() > 0)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().Masks[GameData.GetMaskEquipped() - 1].SetActive(true);
		}

		//FOR WEAPONS
		GameObject[] weapons = ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons;
		for (int i = 0; i < weapons.Length; i++)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons[i].SetActive(false);
		}
		if (GameData.GetRifleEquipped() == 1)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons[2].SetActive(true);
		}

		else if (GameData.GetPistolEquipped() == 1)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons[1].SetActive(true);
		}

		else if (GameData.GetBatEquipped() == 1)
		{
			ChangeEquippedStuff.GetComponent<ChangeMasks>().weapons[0].SetActive(true);
		}


		//for Player clothes

		int player = GameData.GetCurrentPlayer();
		for (int i = 0; i < storePlayer.MichealOutfits.Length; i++)
		{

			storePlayer.MichealOutfits[i].SetActive(false);
		}
		for (int j = 0; j < storePlayer.TrevorOutfits.Length; j++)
		{
			storePlayer.TrevorOutfits[j].SetActive(false);
		}
		for (int k = 0; k < storePlayer.FranklinOutfits.Length; k++)
		{
			storePlayer.FranklinOutfits[k].SetActive(false);
		}

		// Uses the same character and outfit lookup as MatchPlayerPurchase, but applied to the
		// store preview model instead of the live player.
		switch (player)
		{
			case 1:
				storePlayer.MichealOutfits[GameData.GetOutfitEquipped() - 1].SetActive(true);
				break;
			case 2:
				storePlayer.TrevorOutfits[GameData.GetOutfitEquipped() - 1].SetActive(true);
				break;
			case 3:
				storePlayer.FranklinOutfits[GameData.GetOutfitEquipped() - 1].SetActive(true);
				break;
			default:
				storePlayer.MichealOutfits[0].SetActive(true);
				break;
		}
	}
	#endregion
	#endregion
	/// <summary>
	/// Visibility of the mission briefing captured when the store opened, restored when it closes.
	/// </summary>
	bool MissionDetailActivationCheck;

	/// <summary>
	/// index is 0-based into AchievementsPanels. The panel is only shown; nothing in this class
	/// hides it.
	/// </summary>
	public void AchievementUnlocked(int index)
	{

		AchievementsPanels[index].SetActive(true);
	}

	public GameObject[] AchievementsPanels;

	/// <summary>
	/// Last outfit object activated by MatchPlayerPurchase. It stays null until the store has been
	/// closed once.
	/// </summary>
	private GameObject m_updatedPlayer;
}
