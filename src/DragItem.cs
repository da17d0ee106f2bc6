using UnityEngine;

/// <summary>
/// Lets the player drag an item from its slot onto another slot; a disabled one stays put (the
/// shop's goods).
/// </summary>
public class DragItem : MonoBehaviour
{
    public void Drop(Transform slot)
    {
        if (!enabled)
            return;
        // An item already lying in the slot swaps places with the dragged one.
        if (slot.childCount != 0)
            slot.GetChild(0).SetParent(transform.parent, false);
        transform.SetParent(slot, false);
    }
}
