using UnityEngine;

/// <summary>
/// The aim line, drawn from _origin on the player.
/// </summary>
public class DrawLine : MonoBehaviour
{
    private static DrawLine _instance;

    public static DrawLine Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<DrawLine>();
            }
            return _instance;
        }
    }

    public GameObject Player;
    public Transform _origin;
}
