using UnityEngine;

/// <summary>
/// The store's preview items: weapons, masks and accessories in their store order, and the eye
/// renderer with the eye colours.
/// </summary>
public class ChangeMasks : MonoBehaviour
{
    public GameObject[] weapons;
    public GameObject[] Masks;
    public SkinnedMeshRenderer eye;
    public Material[] eyes;
}
