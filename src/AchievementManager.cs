/*
 * Holds ten kill-count achievements, one per weapon or kill type, each pairing a kill threshold
 * with a reward, and exposes the one scene instance through a lazily cached static accessor.
 */
using UnityEngine;


public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Marked serializable so Unity shows and saves these fields in the inspector; the initializers
    /// only set defaults, so values edited on the component take precedence.
    /// </summary>
    [System.Serializable]
    public class Acheivement1
    {
        public int CombatKills = 10;
        public int reward = 0;
    }
    public Acheivement1 CombatKillAchievement;

    [System.Serializable]
    public class Achievement2
    {
        public int BatKills = 10;
        public int reward = 0;
    }
    public Achievement2 BatKillAchievement;

    [System.Serializable]
    public class Achievement3
    {
        public int SpearKills = 10;
        public int reward = 0;
    }
    public Achievement3 SpearKillAchievement;

    [System.Serializable]
    public class Achievement4
    {
        public int SwordKills = 10;
        public int reward = 0;
    }
    public Achievement4 SwordKillAchievement;

    [System.Serializable]
    public class Achievement5
    {
        public int AxeKills = 10;
        public int reward = 0;
    }
    public Achievement5 AxeKillAchievement;

    [System.Serializable]
    public class Achievement6
    {
        public int HammerKills = 10;
        public int reward = 0;
    }
    public Achievement6 HammerKillAchievement;

    [System.Serializable]
    public class Achievement7
    {
        public int CrowbarKills = 10;
        public int reward = 0;
    }
    public Achievement7 CrowbarKillAchievement;

    [System.Serializable]
    public class Achievement8
    {
        public int BulletKills = 10;
        public int reward = 0;
    }
    public Achievement8 BulletKillAchievement;

    [System.Serializable]
    public class Achievement9
    {
        public int VehicleKills = 10;
        public int reward = 0;
    }
    public Achievement9 VehicleKillAchievement;

    [System.Serializable]
    public class Achievement10
    {
        public int BazookaKills = 10;
        public int reward = 0;
    }
    public Achievement10 BazookaKillAchievement;

    private static AchievementManager _instance;
    /// <summary>
    /// On first access, and again whenever the cached reference compares equal to null (as after
    /// the object is destroyed), searches the loaded scenes for an AchievementManager; returns null
    /// if none exists, and with several picks whichever the search returns first.
    /// </summary>
    public static AchievementManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AchievementManager>();
            }
            return _instance;
        }
    }
}
