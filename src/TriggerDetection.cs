using UnityEngine;

/// <summary>
/// Sits on a weapon pick-up. When the player walks into it, it becomes the pick-up that the HUD's
/// action button takes, and the button shows.
/// </summary>
public class TriggerDetection : MonoBehaviour
{
    public static string ActionType;
    public static GameObject ActionTriggerObject;

    // The weapon this pick-up gives, named as in MeleeShooterController.GunEquipped: "Bat", "Pistol"...
    public string Type;

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            ActionType = Type;
            ActionTriggerObject = gameObject;
            Hudscript.Instance.ActionBtn.SetActive(true);
        }
    }
}
