using UnityEngine;

/// <summary>
/// The level objects, each with a child "start" marker, and the player's outfit objects: outfit id n
/// of each character is element n - 1 of its set.
/// </summary>
public class LevelSpawner : MonoBehaviour
{
    private static LevelSpawner _instance;

    public static LevelSpawner Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LevelSpawner>();
            }
            return _instance;
        }
    }

    public GameObject[] Levels;
    // The player object in play.
    public GameObject Player;
    public GameObject[] MichealOutfits, TrevorOutfits, FranklinOutfits;
}
