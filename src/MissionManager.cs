using UnityEngine;

/// <summary>
/// Mission objects per level.
/// </summary>
public class MissionManager : MonoBehaviour
{
    [System.Serializable]
    public class Level1
    {
        // Reset on a failed level 1: hidden along with their minimap icons.
        public GameObject[] ToBeDestroyedCars;
    }
    public Level1 lvl1;
}
