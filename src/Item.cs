using System.Collections.Generic;

/// <summary>
/// One entry of the item data (Items.json); a copy of it lies in each stack, itemValue being the
/// stack's count.
/// </summary>
[System.Serializable]
public class Item
{
    public int itemID;
    public string itemName;
    public string itemDesc;
    public string itemType;
    public int maxStack;
    public int itemValue;
    public List<ItemAttribute> itemAttributes = new List<ItemAttribute>();

    public Item getCopy()
    {
        return (Item)MemberwiseClone();
    }
}
