using UnityEngine;

/// <summary>
/// An enemy. A pistol shot that hits it provokes it (isPissed).
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public bool isPissed;
}
