using UnityEngine;

/// <summary>
/// Vungle's settings.
/// </summary>
public class VungleScript : MonoBehaviour
{
    // The placement the interstitials play from.
    public static string vunglePlacementID = "DEFAULT";
}
