/*
 * Drives a game-type menu: Start shows either the free-mode button or the video button, depending
 * on a stored flag, and button handlers swap panels, load the free-mode scene, or set that flag
 * and swap the two buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameTypeMain : MonoBehaviour
{
    [Header("Panels")]
    public GameObject ItemSelectionPanel;
    public GameObject LeveSelectionPanel, GameTypePanel;
    [Header("Buttons To Hide")]
    public GameObject btnFreeModeVideo;
    public GameObject btnFreeMode;
    [Header("Name Of Scenes To Play")]
    public string FreeModeScene;

    // Start is called before the first frame update
    void Start()
    {
        // Any value other than 1 keeps free mode hidden behind the video button.
        if (Preferences.Instance.FreeModeVideo == 1)
        {
            btnFreeMode.SetActive(true);
            btnFreeModeVideo.SetActive(false);
        }
        else
        {
            btnFreeMode.SetActive(false);
            btnFreeModeVideo.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void BtnBack()
    {
        ItemSelectionPanel.SetActive(true);
        GameTypePanel.SetActive(false);
    }

    public void BtnFreeMode()
    {
        SceneManager.LoadScene(FreeModeScene);
    }
    public void BtnChallengeMode()
    {
        LeveSelectionPanel.SetActive(true);
        GameTypePanel.SetActive(false);
    }
    public void BtnFreeModeVideo()
    {
        // Start reads this same flag, so free mode stays shown while it remains 1.
        Preferences.Instance.FreeModeVideo = 1;
        btnFreeMode.SetActive(true);
        btnFreeModeVideo.SetActive(false);
        Debug.Log("Video Watched");
    }
}
