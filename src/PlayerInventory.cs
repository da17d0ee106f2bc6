using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// Sits on the player: its bag, and what an item used or worn does to the player's stats.
/// </summary>
public class PlayerInventory : MonoBehaviour
{
    public Inventory Inventory;

    void Start()
    {
        if (Inventory == null)
        {
            Inventory = FindObjectOfType<FindAllObjects>().InventoryItems;
        }
    }

    public void OnConsumeItem(Item item)
    {
        int world = 0;
        foreach (ItemAttribute attribute in item.itemAttributes)
        {
            // A map scroll holds the world, then the map it opens.
            if (attribute.attributeName == "OpenNewMapWorld")
                world = attribute.attributeValue;
            else if (attribute.attributeName == "OpenNewMapNumber")
                GetComponent<statsPlayer>().OpenMap(world, attribute.attributeValue);
        }
    }

    public void OnGearItem(Item item)
    {
        foreach (ItemAttribute attribute in item.itemAttributes)
        {
            if (attribute.attributeName == "Strength")
                GetComponent<statsPlayer>().Strength += attribute.attributeValue;
        }
    }
}
