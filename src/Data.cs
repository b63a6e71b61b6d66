/*
 * A persistent Unity component whose static handlers apply store purchases and rewarded-ad
 * results. Cash goes through GameData, the remove-ads flag is saved to PlayerPrefs, and the revive
 * handlers restore the player and resume the mission. The revive paths reset power to 100, clear
 * the animator's death state, set the Constants mission flags and re-enable every EnemyAI. Each
 * handler touches the MainMenuScript or Hudscript singleton for its screen.
 */
using UnityEngine;

public class Data : MonoBehaviour
{
    private static Data _instance;

    public static Data Instance
    { 
        get { 
            // Lazy lookup: the first access searches the scene, and the result stays null while no
            // Data object exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Data>();
            }
            return _instance;
        }
    }
    void Start()
    {

        DontDestroyOnLoad(gameObject);
    }


    public static void CoinsAddition(int coins)
    {
        GameData.SetCash(GameData.GetCash() + coins);

        // Only the exact amounts 5000, 20000 and 500000 show a purchased panel; any other amount,
        // such as 300, adds cash silently.
        if(coins == 5000)
        {
            MainMenuScript.Instance.Purchased1.SetActive(true);
        }
        else if (coins == 20000)
        {

            MainMenuScript.Instance.Purchased2.SetActive(true);
        }
        else if (coins == 500000)
        {

            MainMenuScript.Instance.Purchased3.SetActive(true);
        }
        Debug.Log(coins+" Coins Added");
    }

    public static void UnlockAllPurchased()
    {
        // Unlock-all currently grants only ad removal.
        RemoveAdsPurchased();
        Debug.Log("Unlock All Purchased");
    }
    public static void RemoveAdsPurchased()
    {
        // Saving right away keeps the flag if the app closes soon after the purchase.
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.Save();
        AdMob.DestroyBanner();
        Debug.Log("Remove Ads Purchased");
    }

    public static void RewardedAdWatched()
    {

        // The stored Revive flag picks revive over the 300 cash reward; a missing key reads as 0,
        // so the cash branch runs.
        if (PlayerPrefs.GetInt("Revive") == 1)
        {

            // The flag is cleared so the next ad pays cash.
            PlayerPrefs.SetInt("Revive", 0);
            Hudscript.Instance.RevivePanel.SetActive(false);
            PlayerHealthController player = FindObjectOfType<PlayerHealthController>();
            player.isDead = false;
            player.power = 100f;
            Hudscript.Instance.UpdateHealthBar(player.power);
            player.gameObject.GetComponent<Animator>().SetBool("isDead", false);
            player.gameObject.GetComponent<Animator>().SetTrigger("revived");
            
            Constants.OnGoingMission = true;
            Constants.levelComplete = false;

            EnemyAI[] enemies = FindObjectsOfType<EnemyAI>();
            foreach (EnemyAI enemy in enemies)
            {
                enemy.enabled = true;

            }
        }
        else
        {
            Debug.Log("Reward Received");
            GameData.SetCash(GameData.GetCash() + 300);
            MainMenuScript.Instance.CashEarnedPanel.SetActive(true);
        }



    }

    public static void RewardedAdWatchedDouble(int amount)
    {
  

            Debug.Log("Reward Received");
            // The reward is doubled before adding, so 150 adds 300.
            amount *= 2;
            GameData.SetCash(GameData.GetCash() + amount);
            Hudscript.Instance.levelCompleteScreen.SetActive(false);
            Hudscript.Instance.DoubleRewardEarnedPanel.SetActive(true);
        



    }

    public static void RewardedAdWatchedContinue()
    {

            Debug.Log("Reward Received");
            Hudscript.Instance.RevivePanel.SetActive(false);
            // Same revive steps as RewardedAdWatched, but the Revive flag is neither checked nor
            // cleared.
            PlayerHealthController player = FindObjectOfType<PlayerHealthController>();
            player.isDead = false;
            player.power = 100f;
            Hudscript.Instance.UpdateHealthBar(player.power);
            player.gameObject.GetComponent<Animator>().SetBool("isDead", false);
            player.gameObject.GetComponent<Animator>().SetTrigger("revived");
            
            Constants.OnGoingMission = true;
            Constants.levelComplete = false;

            EnemyAI[] enemies = FindObjectsOfType<EnemyAI>();
            foreach (EnemyAI enemy in enemies)
            {
                enemy.enabled = true;
            }
        
      


    }





}
