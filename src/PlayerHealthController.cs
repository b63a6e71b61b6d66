using UnityEngine;

/// <summary>
/// The player's health state.
/// </summary>
public class PlayerHealthController : MonoBehaviour
{
    public bool isDead;
    public float power = 100f;
}
