/*
 * Reads and writes the game's saved integers, one PlayerPrefs key for each getter and setter, with
 * nothing cached here. Every get goes to PlayerPrefs, so a value written straight into
 * PlayerPrefs, as the pref command does, is seen by the next call. The keys fall into groups: cash
 * and progress, owned weapons, equipped weapons, owned clothes and accessories, and the equipped
 * outfit, mask and eye colour. Scene.Build reads the current player and the equipped outfit when
 * it builds, so changes to those two take effect only on the next build.
 */
using UnityEngine;

/// <summary>
/// The saved game values, kept in PlayerPrefs. A parameterless setter stores 1 (owned or flagged).
/// A missing key reads as 0, except the current level and player and the equipped outfit (1) and
/// the eye colour (100, none bought).
/// </summary>
public static class GameData
{
    // Shown in the HUD's LevelUpText every frame; not saved.
    public static int LevelUpTemp;

    /// <summary>
    /// SetCash replaces the balance, so adding is a read then a write: with 100 cash and a reward
    /// of 50, the caller stores SetCash(150). No range is checked, so a negative value is stored as
    /// given.
    /// </summary>
    public static int GetCash() { return PlayerPrefs.GetInt("Cash"); }
    public static void SetCash(int value) { PlayerPrefs.SetInt("Cash", value); }
    /// <summary>
    /// A fresh save starts at level 1; the setter stores any value unchecked.
    /// </summary>
    public static int GetCurrentLevel() { return PlayerPrefs.GetInt("CurrentLevel", 1); }
    public static void SetCurrentLevel(int value) { PlayerPrefs.SetInt("CurrentLevel", value); }
    /// <summary>
    /// This reads 0 until SetRateUs is called, and nothing in this class writes it back to 0.
    /// </summary>
    public static int GetRateUsStatus() { return PlayerPrefs.GetInt("RateUs"); }
    public static void SetRateUs() { PlayerPrefs.SetInt("RateUs", 1); }
    /// <summary>
    /// The current player is only read here. Scene.Build maps 2 to Trevor, 3 to Franklin, and every
    /// other value, the default 1 included, to Micheal.
    /// </summary>
    public static int GetCurrentPlayer() { return PlayerPrefs.GetInt("CurrentPlayer", 1); }

    /// <summary>
    /// Owned flags, one key per weapon; none of them is cleared by this class.
    /// </summary>
    public static int GetBatStatus() { return PlayerPrefs.GetInt("BatStatus"); }
    public static void SetBatStatus() { PlayerPrefs.SetInt("BatStatus", 1); }
    public static int GetPistolStatus() { return PlayerPrefs.GetInt("PistolStatus"); }
    public static void SetPistolStatus() { PlayerPrefs.SetInt("PistolStatus", 1); }
    public static int GetRifleStatus() { return PlayerPrefs.GetInt("RifleStatus"); }
    public static void SetRifleStatus() { PlayerPrefs.SetInt("RifleStatus", 1); }
    public static int GetBazookaStatus() { return PlayerPrefs.GetInt("BazookaStatus"); }
    public static void SetBazookaStatus() { PlayerPrefs.SetInt("BazookaStatus", 1); }
    public static int GetSpearStatus() { return PlayerPrefs.GetInt("SpearStatus"); }
    public static void SetSpearStatus() { PlayerPrefs.SetInt("SpearStatus", 1); }
    public static int GetAxeStatus() { return PlayerPrefs.GetInt("AxeStatus"); }
    public static void SetAxeStatus() { PlayerPrefs.SetInt("AxeStatus", 1); }
    public static int GetHammerStatus() { return PlayerPrefs.GetInt("HammerStatus"); }
    public static void SetHammerStatus() { PlayerPrefs.SetInt("HammerStatus", 1); }
    public static int GetSwordStatus() { return PlayerPrefs.GetInt("SwordStatus"); }
    public static void SetSwordStatus() { PlayerPrefs.SetInt("SwordStatus", 1); }
    public static int GetCrowbarStatus() { return PlayerPrefs.GetInt("CrowbarStatus"); }
    public static void SetCrowbarStatus() { PlayerPrefs.SetInt("CrowbarStatus", 1); }
    public static int GetAk47Status() { return PlayerPrefs.GetInt("Ak47Status"); }
    public static void SetAk47Status() { PlayerPrefs.SetInt("Ak47Status", 1); }
    public static int GetAr15Status() { return PlayerPrefs.GetInt("Ar15Status"); }
    public static void SetAr15Status() { PlayerPrefs.SetInt("Ar15Status", 1); }
    public static int GetHavyStatus() { return PlayerPrefs.GetInt("HavyStatus"); }
    public static void SetHavyStatus() { PlayerPrefs.SetInt("HavyStatus", 1); }
    public static int GetBullpupStatus() { return PlayerPrefs.GetInt("BullpupStatus"); }
    public static void SetBullpupStatus() { PlayerPrefs.SetInt("BullpupStatus", 1); }

    /// <summary>
    /// Equipped flags use keys separate from the owned ones, so owning and equipping are stored
    /// apart. The bazooka's flag has a setter and no getter here, and this class never writes any
    /// of the four back to 0.
    /// </summary>
    public static int GetPistolEquipped() { return PlayerPrefs.GetInt("PistolEquipped"); }
    public static int GetRifleEquipped() { return PlayerPrefs.GetInt("RifleEquipped"); }
    public static int GetBatEquipped() { return PlayerPrefs.GetInt("BatEquipped"); }
    public static void SetPistolEquipped() { PlayerPrefs.SetInt("PistolEquipped", 1); }
    public static void SetRifleEquipped() { PlayerPrefs.SetInt("RifleEquipped", 1); }
    public static void SetBatEquipped() { PlayerPrefs.SetInt("BatEquipped", 1); }
    public static void SetBazookaEquipped() { PlayerPrefs.SetInt("BazookaEquipped", 1); }

    /// <summary>
    /// Owned flags for the shirts, the jacket, the masks and the accessories, in the same 0-or-1
    /// form as the weapons.
    /// </summary>
    public static int GetJacket() { return PlayerPrefs.GetInt("Jacket"); }
    public static void SetJacket() { PlayerPrefs.SetInt("Jacket", 1); }
    public static int GetBlueShirt() { return PlayerPrefs.GetInt("BlueShirt"); }
    public static void SetBlueShirt() { PlayerPrefs.SetInt("BlueShirt", 1); }
    public static int GetOpenShirt() { return PlayerPrefs.GetInt("OpenShirt"); }
    public static void SetOpenShirt() { PlayerPrefs.SetInt("OpenShirt", 1); }
    public static int GetFloralShirt() { return PlayerPrefs.GetInt("FloralShirt"); }
    public static void SetFloralShirt() { PlayerPrefs.SetInt("FloralShirt", 1); }
    public static int GetCatMask() { return PlayerPrefs.GetInt("CatMask"); }
    public static void SetCatMask() { PlayerPrefs.SetInt("CatMask", 1); }
    public static int GetBuddhaMask() { return PlayerPrefs.GetInt("BuddhaMask"); }
    public static void SetBuddhaMask() { PlayerPrefs.SetInt("BuddhaMask", 1); }
    public static int GetSawMask() { return PlayerPrefs.GetInt("SawMask"); }
    public static void SetSawMask() { PlayerPrefs.SetInt("SawMask", 1); }
    public static int GetDevilMask() { return PlayerPrefs.GetInt("DevilMask"); }
    public static void SetDevilMask() { PlayerPrefs.SetInt("DevilMask", 1); }
    public static int GetSkullMask() { return PlayerPrefs.GetInt("SkullMask"); }
    public static void SetSkullMask() { PlayerPrefs.SetInt("SkullMask", 1); }
    public static int GetJokerMask() { return PlayerPrefs.GetInt("JokerMask"); }
    public static void SetJokerMask() { PlayerPrefs.SetInt("JokerMask", 1); }
    public static int GetTie() { return PlayerPrefs.GetInt("Tie"); }
    public static void SetTie() { PlayerPrefs.SetInt("Tie", 1); }
    public static int GetWings() { return PlayerPrefs.GetInt("Wings"); }
    public static void SetWings() { PlayerPrefs.SetInt("Wings", 1); }
    public static int GetBunnyEars() { return PlayerPrefs.GetInt("BunnyEars"); }
    public static void SetBunnyEars() { PlayerPrefs.SetInt("BunnyEars", 1); }
    public static int GetShades() { return PlayerPrefs.GetInt("Shades"); }
    public static void SetShades() { PlayerPrefs.SetInt("Shades", 1); }

    /// <summary>
    /// Scene.Build treats this as outfit id n and uses element n - 1 of a five-outfit set, so only
    /// 1 to 5 build: 5 picks element 4, while 0 or 6 throws during the build.
    /// </summary>
    public static int GetOutfitEquipped() { return PlayerPrefs.GetInt("OutfitEquipped", 1); }
    public static void SetOutfitEquipped(int value) { PlayerPrefs.SetInt("OutfitEquipped", value); }
    public static int GetMaskEquipped() { return PlayerPrefs.GetInt("MaskEquipped"); }
    public static void SetMaskEquipped(int value) { PlayerPrefs.SetInt("MaskEquipped", value); }
    public static int GetEyesMaterial() { return PlayerPrefs.GetInt("EyesMaterial", 100); }
    public static void SetEyesMaterial(int value) { PlayerPrefs.SetInt("EyesMaterial", value); }

    /// <summary>
    /// The store keeps one eye colour: equipping stores the value that GetEyesMaterial reads.
    /// </summary>
    public static void SetEyesEquipped(int value) { SetEyesMaterial(value); }
}
