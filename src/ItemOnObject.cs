using UnityEngine;

/// <summary>
/// Marks an item object lying in a slot and holds its stack.
/// </summary>
public class ItemOnObject : MonoBehaviour
{
    public Item item;
}
