// Stand-in for the bl_MiniMap plug-in, not its code: the map follows its target; each item
// has an icon on the map, which HideItem hides and DestroyItem removes. Nothing is drawn.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;

    void Update()
    {
        if (m_Target)
            transform.position = m_Target.transform.position;
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
    internal GameObject icon;

    void Start()
    {
        icon = new GameObject(name + " icon");
    }

    void Update()
    {
        if (icon)
            icon.transform.position = transform.position;
    }

    public void HideItem()
    {
        if (icon)
            icon.SetActive(false);
    }

    public void DestroyItem(bool inmediate)
    {
        if (icon)
            Destroy(icon);
    }
}
