using UnityEngine;

/// <summary>
/// Level 2's AI state: whether its car has been created. A failed level 2 clears it.
/// </summary>
public class CreateAI : MonoBehaviour
{
    public bool lvl2CarCreated;
}
