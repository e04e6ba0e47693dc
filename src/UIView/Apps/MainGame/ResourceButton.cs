/*
 * Loads the SlotButton prefab from Resources in load and exposes it read-only through Slot.
 */
using UnityEngine;

public class ResourceButton
{
    private GameObject m_Slot;

    public ResourceButton()
    {
    }

    public void load()
    {
        m_Slot = Resources.Load<GameObject>("Prefab/DeckUI/SlotButton");
    }

    public GameObject Slot { get { return m_Slot; } }
}
