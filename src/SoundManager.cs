using UnityEngine;

/// <summary>
/// The game's sounds, one AudioSource each.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SoundManager>();
            }
            return _instance;
        }
    }

    public AudioSource LevelCompleteSound, LevelFailedSound, ClockTickingSound, HeartBeatSound, GameplaySound;
    public AudioSource ButtonClickSound, pistolShoot, batSwing;
    // The car radio's tracks, cycled by the HUD's change-song button.
    public AudioSource[] CarMusicSound;
}
