using UnityEngine;

/// <summary>
/// The gun the player holds: its muzzle flashes and the point its bullets leave from.
/// </summary>
public class GunController : MonoBehaviour
{
    public ParticleSystem[] muzzleFlash;
    public Transform BulletPos;
}
