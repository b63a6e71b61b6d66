/*
 * Finds the scene's PlayerCamera on the first read of Instance and caches it for later reads.
 */
using UnityEngine;

/// <summary>
/// The gameplay camera; it follows target.
/// </summary>
public class PlayerCamera : MonoBehaviour
{
    private static PlayerCamera _instance;

    public static PlayerCamera Instance
    {
        get
        {
            // A null result is not cached, so each read searches again until a camera is found.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayerCamera>();
            }
            return _instance;
        }
    }

    public Transform target;
}
