using UnityEngine;

/// <summary>
/// The main menu's panels: the purchase confirmations and the cash-earned panel.
/// </summary>
public class MainMenuScript : MonoBehaviour
{
    private static MainMenuScript _instance;

    public static MainMenuScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MainMenuScript>();
            }
            return _instance;
        }
    }

    public GameObject Purchased1, Purchased2, Purchased3;
    public GameObject CashEarnedPanel;
}
