using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs, so later loads see them.
/// </summary>
public class Preferences
{
    private static Preferences _instance;

    public static Preferences Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new Preferences();
            }
            return _instance;
        }
    }

    // 1 once free mode is unlocked by its video.
    public int FreeModeVideo
    {
        get { return PlayerPrefs.GetInt("FreeModeVideo"); }
        set { PlayerPrefs.SetInt("FreeModeVideo", value); }
    }
}
