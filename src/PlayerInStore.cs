using UnityEngine;

/// <summary>
/// The store's preview of the three characters' outfits; outfit id n is element n - 1.
/// </summary>
public class PlayerInStore : MonoBehaviour
{
    public GameObject[] MichealOutfits, TrevorOutfits, FranklinOutfits;
}
