/*
 * Every operation that reads or changes slots calls Load first, directly or through Stacks. So the
 * grid is built and saved contents are restored even when Start has not yet run, and the loaded
 * flag keeps that to once. Contents are always read from the slot objects; ItemsInInventory is
 * only a snapshot that updateItemList rebuilds. SaveInt writes every slot, and Load skips slots
 * saved as empty.
 */
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A grid of width*height slots under SlotContainer. An item lies in a slot as a child object with
/// ItemOnObject; the item data comes from Items.json. Each inventory keeps its contents in
/// PlayerPrefs under its own name.
/// </summary>
public class Inventory : MonoBehaviour
{
    public GameObject SlotContainer;
    public int width;
    public int height;
    /// <summary>
    /// Holds the stacks' own Item objects, so editing an entry edits the stack itself.
    /// </summary>
    public List<Item> ItemsInInventory = new List<Item>();
    public int SellItemID;
    public int SellItemCount;
    public int xx;

    /// <summary>
    /// Shared by all inventories and read from the embedded Items.json on the first lookup.
    /// </summary>
    static List<Item> itemDatabase;
    bool loaded;

    void Start()
    {
        Load();
    }

    // Makes the slots the scene did not make, then puts back what was saved. An inventory used
    // before its Start (its panel closed) loads then, so a save never drops what was stored.
    void Load()
    {
        if (loaded)
            return;
        // Set before the work, because addItemToInventoryLoad and updateItemList call back into
        // Load and must return at once.
        loaded = true;
        // Starts at the existing child count, so slots made in the scene stay and only the missing
        // ones are added; with 3 existing slots in a 4x2 grid, Slot3 to Slot7 are made.
        for (int i = SlotContainer.transform.childCount; i < width * height; i++)
        {
            GameObject slot = new GameObject("Slot" + i);
            slot.transform.SetParent(SlotContainer.transform, false);
            slot.AddComponent<Image>();
        }
        for (int i = 0; i < width * height; i++)
        {
            int value = PlayerPrefs.GetInt(name + "Value" + i);
            // A saved value of 0 means empty, and a slot that already holds an item is left alone.
            if (value > 0 && SlotContainer.transform.GetChild(i).childCount == 0)
                addItemToInventoryLoad(i, PlayerPrefs.GetInt(name + "Id" + i), value);
        }
        updateItemList();
    }

    List<ItemOnObject> Stacks()
    {
        Load();
        List<ItemOnObject> stacks = new List<ItemOnObject>();
        foreach (Transform slot in SlotContainer.transform)
            if (slot.childCount != 0)
                stacks.Add(slot.GetChild(0).GetComponent<ItemOnObject>());
        return stacks;
    }

    static Item getItemByID(int id)
    {
        if (itemDatabase == null)
        {
            using (var data = typeof(Inventory).Assembly.GetManifestResourceStream("Items.json"))
                itemDatabase = JsonSerializer.Deserialize<List<Item>>(data, new JsonSerializerOptions { IncludeFields = true });
        }
        return itemDatabase.Find(item => item.itemID == id).getCopy();
    }

    public void updateItemList()
    {
        ItemsInInventory = new List<Item>();
        foreach (ItemOnObject stack in Stacks())
            ItemsInInventory.Add(stack.item);
    }

    public void stackableSettings()
    {
        foreach (ItemOnObject stack in Stacks())
            stack.transform.GetChild(0).GetComponent<Text>().text = stack.item.maxStack > 1 ? "" + stack.item.itemValue : "";
    }

    public void updateIconSize()
    {
        foreach (ItemOnObject stack in Stacks())
        {
            stack.transform.localPosition = Vector3.zero;
            stack.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public bool checkIfItemAllreadyExist(int itemID, int itemValue)
    {
        updateItemList();
        foreach (Item item in ItemsInInventory)
        {
            // Tops up the first stack of this id that has room for the whole amount, without
            // splitting: a stack of 8 with maxStack 10 takes 2 but not 3. A false result tells the
            // caller to add a new stack.
            if (item.itemID == itemID && item.itemValue + itemValue <= item.maxStack)
            {
                item.itemValue += itemValue;
                stackableSettings();
                return true;
            }
        }
        return false;
    }

    public GameObject addItemToInventory(int id, int value)
    {
        Load();
        // Uses the first empty slot in slot order; a full grid gives null.
        for (int i = 0; i < width * height; i++)
            if (SlotContainer.transform.GetChild(i).childCount == 0)
                return addItemToInventoryLoad(i, id, value);
        return null;
    }

    public GameObject addItemToInventoryLoad(int slot, int id, int value)
    {
        Load();
        Item item = getItemByID(id);
        item.itemValue = value;
        GameObject itemObject = new GameObject(item.itemName);
        itemObject.transform.SetParent(SlotContainer.transform.GetChild(slot), false);
        itemObject.AddComponent<Image>();
        itemObject.AddComponent<ItemOnObject>().item = item;
        itemObject.AddComponent<DragItem>();
        // stackableSettings reads the count label as the item's first child, so Amount must stay
        // child 0.
        GameObject amount = new GameObject("Amount");
        amount.transform.SetParent(itemObject.transform, false);
        amount.AddComponent<Text>();
        stackableSettings();
        return itemObject;
    }

    public void addItemToInventory22(int id, int value, int count)
    {
        for (int i = 0; i < count; i++)
            addItemToInventory(id, value);
        updateItemList();
    }

    public void deleteAllItems()
    {
        foreach (ItemOnObject stack in Stacks())
            DestroyImmediate(stack.gameObject);
        updateItemList();
    }

    public void ConsumeItem(Item item)
    {
        foreach (PlayerInventory player in FindObjectsOfType<PlayerInventory>())
            if (player.GetComponent<PhotonView>().isMine)
                player.OnConsumeItem(item);
    }

    public int ItemInfo(int id)
    {
        int count = 0;
        foreach (ItemOnObject stack in Stacks())
            if (stack.item.itemID == id)
                count += stack.item.itemValue;
        return count;
    }

    public void ItemInfo4(int id, int count)
    {
        foreach (ItemOnObject stack in Stacks())
        {
            // Takes count units of id across stacks in slot order: with stacks of 3 and 5 and a
            // count of 4, the first stack is destroyed and the second keeps 4.
            if (stack.item.itemID != id || count == 0)
                continue;
            int taken = System.Math.Min(count, stack.item.itemValue);
            stack.item.itemValue -= taken;
            count -= taken;
            if (stack.item.itemValue == 0)
                DestroyImmediate(stack.gameObject);
        }
    }

    public string ItemName(int id)
    {
        return getItemByID(id).itemName;
    }

    public void SaveInt()
    {
        Load();
        for (int i = 0; i < width * height; i++)
        {
            Transform slot = SlotContainer.transform.GetChild(i);
            Item item = slot.childCount != 0 ? slot.GetChild(0).GetComponent<ItemOnObject>().item : null;
            // Empty slots are written as 0, so an old save in that slot is cleared.
            PlayerPrefs.SetInt(name + "Id" + i, item != null ? item.itemID : 0);
            PlayerPrefs.SetInt(name + "Value" + i, item != null ? item.itemValue : 0);
        }
    }

    public void SellItemInfo()
    {
        List<ItemOnObject> stacks = Stacks();
        // The first stack's id and the total units of that id across all stacks; both are 0 when
        // the inventory is empty.
        SellItemID = stacks.Count != 0 ? stacks[0].item.itemID : 0;
        SellItemCount = stacks.Count != 0 ? ItemInfo(SellItemID) : 0;
    }

    public void deleteItemFromInventoryWithGameObject3()
    {
        // xx is reset, then totals the units of all items whose type is Ore.
        xx = 0;
        foreach (ItemOnObject stack in Stacks())
            if (stack.item.itemType == "Ore")
                xx += stack.item.itemValue;
    }

    public void deleteItemFromInventoryWithGameObject25()
    {
        foreach (ItemOnObject stack in Stacks())
            if (stack.item.itemType == "Ore")
                DestroyImmediate(stack.gameObject);
        updateItemList();
    }
}
