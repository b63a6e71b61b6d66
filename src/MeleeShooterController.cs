using UnityEngine;

/// <summary>
/// The player's weapons: which one is equipped, whether a gun or a melee weapon is held, and the
/// rifle's automatic fire.
/// </summary>
public class MeleeShooterController : MonoBehaviour
{
    private static MeleeShooterController _instance;

    public static MeleeShooterController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MeleeShooterController>();
            }
            return _instance;
        }
    }

    public enum GunEquipped
    {
        Pistol,
        Rifle,
        Ak47,
        Ar15,
        Havy,
        BullpupRifle,
        Bazooka,
        Spear,
        Bat,
        Hammer,
        Axe,
        Crowbar
    };

    public GunEquipped PlayerHasGun;
    public bool hasGun, hasMeleeWeapon, aiming;
    // Set while the rifle's shoot button is held.
    public bool rifleShooting;
    public GunController ActiveGun;
    public GameObject Crosshair;
    public GameObject NormalBullet, RpgMissile;
    public Transform RpgPos;

    // Seconds between two rifle shots.
    const float FireInterval = 0.1f;
    float nextShot;

    /// <summary>
    /// Equips the weapon a pick-up's type names, such as "Pistol" or "Bat".
    /// </summary>
    public void ChangeShootingState(string type)
    {
        PlayerHasGun = (GunEquipped)System.Enum.Parse(typeof(GunEquipped), type);
    }

    // While the button is held the rifle fires at FireInterval, each shot as the pistol fires one:
    // the muzzle flashes and a bullet leaves the gun.
    void Update()
    {
        if (rifleShooting && Time.time >= nextShot)
        {
            nextShot = Time.time + FireInterval;
            foreach (ParticleSystem fire in ActiveGun.muzzleFlash)
            {
                fire.Play();
            }
            Instantiate(NormalBullet, ActiveGun.BulletPos.position, ActiveGun.BulletPos.rotation);
        }
    }
}
