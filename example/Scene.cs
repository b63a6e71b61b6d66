/*
 * Builds the whole scene in one pass of Build: a root object held inactive, then each script with
 * the child objects its public fields point at, wired to one another, and the root switched on
 * last. Every call creates fresh objects, and the static root field keeps only the newest root.
 * Build reads the saved character and outfit from GameData, so a changed saved value shows only in
 * the next built scene. The Add, Many and Players helpers set every object's name, parent and
 * starting active state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code in place of the engine's scene files: the HUD and store, the
/// player in each outfit, the levels, the camera and an enemy, the pick-ups, the sounds and the
/// menus. Each object is named after the field that holds it, with an index for an array. Built
/// under an inactive root, so Awake and OnEnable run once every field is set, as on a scene load.
/// </summary>
public static class Scene
{
    // What a fresh gameplay screen shows; every other HUD object starts hidden.
    static readonly string[] ShownAtStart =
    {
        "HudItems", "gamePlayControls", "MeleeCombatControls", "missionDetailsScreen", "InventoryBtn", "StoreBtn"
    };

    /// <summary>
    /// The inactive parent of everything Build adds; Add puts any object given no parent under it.
    /// </summary>
    static GameObject root;

    public static void Build()
    {
        root = new GameObject("Scene");
        root.SetActive(false);

        Hudscript hud = Add<Hudscript>("HUD");
        hud.levelReward = 150;
        // Fills every public Hudscript field not marked HideInInspector by its type: a GameObject
        // field gets a new child named after it, shown only if it is listed in ShownAtStart, and a
        // Text or Image field gets that component on its own object. Fields of other types are
        // left for the lines below.
        foreach (FieldInfo field in typeof(Hudscript).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.IsDefined(typeof(HideInInspector)))
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(hud, Add(field.Name, null, ShownAtStart.Contains(field.Name)));
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(hud, Add<Text>(field.Name));
            }
            else if (field.FieldType == typeof(Image))
            {
                field.SetValue(hud, Add<Image>(field.Name));
            }
        }
        // Both objects come from the loop above, so this must follow it; with the hint under its
        // background, hiding the background hides the hint too.
        hud.MissionHint.transform.parent = hud.MissionHintBG.transform;
        hud.Canvases = Many("Canvases", 3, null, true);
        hud.AchievementsPanels = Many("AchievementsPanels", 10, null, false);
        hud.mobileControls = new Image[0];
        hud.StoreCam = Add<Camera>("StoreCam");
        hud.StoreCam.enabled = false;
        // The pause, level-complete and level-failed screens must already exist from the loop;
        // each gets its own ad component, with delays of 0, 1 and 1.
        AddAd(hud.pauseScreen, ChartBoostGeneric.CallType.Pause, 0);
        AddAd(hud.levelCompleteScreen, ChartBoostGeneric.CallType.GameEnd, 1);
        AddAd(hud.levelFailedScreen, ChartBoostGeneric.CallType.GameEnd, 1);

        // Four materials, EyeColour1 to EyeColour4; the store preview and every outfit hold this
        // same array, and each eye renderer starts with the first.
        Material[] eyes = Enumerable.Range(1, 4).Select(i => new Material { name = "EyeColour" + i }).ToArray();
        ChangeMasks preview = hud.StoreObject.AddComponent<ChangeMasks>();
        preview.weapons = Many("weapons", 13, hud.StoreObject, false);
        preview.Masks = Many("Masks", 10, hud.StoreObject, false);
        preview.eye = Eye(hud.StoreObject, eyes);
        preview.eyes = eyes;
        hud.storePlayer = hud.StoreObject.AddComponent<PlayerInStore>();
        hud.storePlayer.MichealOutfits = Many("MichealOutfits", 5, hud.StoreObject, false);
        hud.storePlayer.TrevorOutfits = Many("TrevorOutfits", 5, hud.StoreObject, false);
        hud.storePlayer.FranklinOutfits = Many("FranklinOutfits", 5, hud.StoreObject, false);

        LevelSpawner spawner = Add<LevelSpawner>("LevelSpawner");
        spawner.Levels = Many("Levels", 10, null, false);
        foreach (GameObject level in spawner.Levels)
        {
            MiniMapItem("start", level);
        }
        spawner.MichealOutfits = Players("MichealOutfits", eyes);
        spawner.TrevorOutfits = Players("TrevorOutfits", eyes);
        spawner.FranklinOutfits = Players("FranklinOutfits", eyes);
        // The saved character picks the set: 2 is Trevor, 3 is Franklin, and any other value, the
        // default 1 included, is Micheal. The saved outfit id n is element n - 1, so with
        // CurrentPlayer 3 and OutfitEquipped 2 the player is FranklinOutfits1; an outfit id
        // outside 1 to 5 throws here.
        GameObject[] current = GameData.GetCurrentPlayer() == 2 ? spawner.TrevorOutfits
            : GameData.GetCurrentPlayer() == 3 ? spawner.FranklinOutfits : spawner.MichealOutfits;
        spawner.Player = current[GameData.GetOutfitEquipped() - 1];
        // Only this outfit is shown; the other fourteen of the three five-outfit sets stay hidden.
        spawner.Player.SetActive(true);
        // Four active PlayerMesh children of the chosen outfit, each carrying a
        // SkinnedMeshRenderer that the HUD holds.
        hud.PlayerMesh = Many("PlayerMesh", 4, spawner.Player, true).Select(g => g.AddComponent<SkinnedMeshRenderer>()).ToArray();

        GameObject mainCamera = Add("MainCamera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 1, -5);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<PlayerCamera>().target = spawner.Player.transform;
        GameObject enemy = Add("Enemy");
        enemy.tag = "Human";
        enemy.transform.position = new Vector3(0, 1, 10);
        enemy.AddComponent<EnemyAI>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Collider>();
        // The pick-up types are names from MeleeShooterController.GunEquipped, the form that
        // ChangeShootingState parses.
        PickUp("BatPickup", "Bat", new Vector3(-5, 0, 5));
        PickUp("PistolPickup", "Pistol", new Vector3(5, 0, 5));

        SoundManager sounds = Add<SoundManager>("SoundManager");
        // Each AudioSource field of SoundManager gets a child of the same name, so a new
        // single-sound field is filled without a change here.
        foreach (FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            field.SetValue(sounds, Add<AudioSource>(field.Name, sounds.gameObject));
        }
        sounds.CarMusicSound = Many("CarMusicSound", 3, sounds.gameObject, true).Select(g => g.AddComponent<AudioSource>()).ToArray();

        MeleeShooterController shooter = Add<MeleeShooterController>("MeleeShooterController");
        shooter.Crosshair = Add("Crosshair");
        shooter.Crosshair.transform.position = new Vector3(960, 540, 0);
        // NormalBullet is the object the rifle's Update copies for each shot it fires.
        shooter.NormalBullet = Add("NormalBullet");
        shooter.RpgMissile = Add("RpgMissile");
        shooter.RpgPos = Add("RpgPos").transform;
        // Set after the chosen player exists: every outfit stands at (2, 0, 0), so this puts
        // RpgPos at (2, 1.5, 0.5).
        shooter.RpgPos.position = spawner.Player.transform.position + new Vector3(0, 1.5f, 0.5f);

        Add<GameUI>("GameUI").panels.miniMap = Add("miniMap");
        Add<bl_MiniMap>("bl_MiniMap").Target = spawner.Player.transform;
        DrawLine line = Add<DrawLine>("DrawLine");
        line.Player = spawner.Player;
        // Players makes an Origin for every outfit, so the chosen player always has one.
        line._origin = spawner.Player.GetComponent<ActivePlayerMasks>().Origin;
        Add<ShowAds>("ShowAds");
        Add<AchievementManager>("AchievementManager");
        Add<CreateAI>("CreateAI");
        MissionManager missions = Add<MissionManager>("MissionManager");
        // Two active cars, each given a minimap item with an icon child.
        missions.lvl1.ToBeDestroyedCars = Many("ToBeDestroyedCars", 2, null, true);
        foreach (GameObject car in missions.lvl1.ToBeDestroyedCars)
        {
            car.AddComponent<bl_MiniMapItem>().Icon = Add("icon", car);
        }

        MainMenuScript menu = Add<MainMenuScript>("MainMenu");
        menu.Purchased1 = Add("Purchased1", menu.gameObject, false);
        menu.Purchased2 = Add("Purchased2", menu.gameObject, false);
        menu.Purchased3 = Add("Purchased3", menu.gameObject, false);
        menu.CashEarnedPanel = Add("CashEarnedPanel", menu.gameObject, false);
        AddAd(menu.gameObject, ChartBoostGeneric.CallType.MainMenu, 2);
        GameTypeMain gameType = Add<GameTypeMain>("GameTypeMain");
        gameType.ItemSelectionPanel = Add("ItemSelectionPanel", gameType.gameObject, false);
        gameType.LeveSelectionPanel = Add("LeveSelectionPanel", gameType.gameObject, false);
        // Only the game type panel starts shown, holding both free-mode buttons; the item and
        // level selection panels start hidden.
        gameType.GameTypePanel = Add("GameTypePanel", gameType.gameObject);
        gameType.btnFreeModeVideo = Add("btnFreeModeVideo", gameType.GameTypePanel);
        gameType.btnFreeMode = Add("btnFreeMode", gameType.GameTypePanel);
        gameType.FreeModeScene = "FreeModeScene";
        AddAd(gameType.LeveSelectionPanel, ChartBoostGeneric.CallType.Selection, 1);

        // Switching the root on is what lets the scripts start, so any field set after this line
        // would still be unset when their Awake runs.
        root.SetActive(true);
        // Data is kept from scene to scene, so a loaded scene finds the one already there.
        if (Data.Instance == null)
        {
            new GameObject("Data").AddComponent<Data>();
        }
    }

    /// <summary>
    /// Every other builder goes through this: parent defaults to the root and active to true. A
    /// child set active under the still inactive root stays inactive in the hierarchy until the
    /// root is switched on.
    /// </summary>
    static GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = (parent ?? root).transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The object is always created active; only its place in the hierarchy can hide it.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Add(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Names run from name0 upward, e.g. Many("Levels", 10, ...) gives Levels0 to Levels9; the same
    /// names recur under other parents, such as Masks0 under the store and under each outfit.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent, bool active)
    {
        return Enumerable.Range(0, count).Select(i => Add(name + i, parent, active)).ToArray();
    }

    static void AddAd(GameObject screen, ChartBoostGeneric.CallType type, float delay)
    {
        ChartBoostGeneric ads = screen.AddComponent<ChartBoostGeneric>();
        ads.CallTypeName = type;
        ads.AdDelay = delay;
    }

    static SkinnedMeshRenderer Eye(GameObject parent, Material[] eyes)
    {
        SkinnedMeshRenderer eye = Add<SkinnedMeshRenderer>("eye", parent);
        eye.materials = new[] { eyes[0] };
        return eye;
    }

    static void MiniMapItem(string name, GameObject parent)
    {
        GameObject item = Add(name, parent);
        item.AddComponent<bl_MiniMapItem>().Icon = Add("icon", item);
    }

    static void PickUp(string name, string type, Vector3 position)
    {
        GameObject pickUp = Add(name);
        pickUp.transform.position = position;
        pickUp.AddComponent<TriggerDetection>().Type = type;
        pickUp.AddComponent<Collider>();
    }

    // One character's five outfits, hidden; each a player with its masks, eyes and gun.
    static GameObject[] Players(string name, Material[] eyes)
    {
        // All five outfits start hidden, tagged Player and at one position; Build shows just one
        // outfit of the fifteen.
        GameObject[] players = Many(name, 5, null, false);
        foreach (GameObject player in players)
        {
            player.tag = "Player";
            player.transform.position = new Vector3(2, 0, 0);
            player.AddComponent<Animator>();
            player.AddComponent<PlayerHealthController>();
            player.AddComponent<Collider>();
            ActivePlayerMasks masks = player.AddComponent<ActivePlayerMasks>();
            masks.Masks = Many("Masks", 10, player, false);
            masks.eye = Eye(player, eyes);
            masks.eyes = eyes;
            masks.Origin = Add("Origin", player).transform;
            GunController gun = Add<GunController>("Gun", player);
            gun.muzzleFlash = Many("muzzleFlash", 2, gun.gameObject, true).Select(g => g.AddComponent<ParticleSystem>()).ToArray();
            gun.BulletPos = Add("BulletPos", gun.gameObject).transform;
            // BulletPos is placed in world space, 1.5 up and 0.5 along z from the outfit at (2, 0,
            // 0), so at (2, 1.5, 0.5).
            gun.BulletPos.position = player.transform.position + new Vector3(0, 1.5f, 0.5f);
        }
        return players;
    }
}
