// Replacements for the scripts of two third-party assets the HUD talks to: the UI kit's GameUI (its
// minimap panel) and the minimap's bl_MiniMap and bl_MiniMapItem.
using UnityEngine;

public class GameUI : MonoBehaviour
{
    [System.Serializable]
    public class Panels
    {
        public GameObject miniMap;
    }

    public Panels panels;
}

public class bl_MiniMap : MonoBehaviour
{
    // The object the minimap follows.
    public Transform Target;

    public void UpdateTarget() { Target = GameObject.FindGameObjectWithTag("Player").transform; }
}

public class bl_MiniMapItem : MonoBehaviour
{
    // The item's icon on the minimap.
    public GameObject Icon;

    public void HideItem() { Icon.SetActive(false); }

    public void ShowItem() { Icon.SetActive(true); }
}
