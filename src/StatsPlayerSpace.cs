/*
 * Does the same inventory, gold, dialogue and message work as the networked player stats, but with
 * no Photon ownership checks, so every call acts locally. Gold is loaded in Start from the same
 * Gold PlayerPrefs key, and the inventory found there backs AddItem.
 */
using UnityEngine;
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;

public class StatsPlayerSpace : MonoBehaviour
{
    private Inventory Inventory;
    public int Gold;
    void Start()
    {
        Inventory = GameObject.FindObjectOfType<FindAllObjects>().InventoryItems.GetComponent<Inventory>();
        Gold = PlayerPrefs.GetInt("Gold");
    }

    public void AddItem(int nameItem, int countItem)
    {
        var getOut = Inventory.checkIfItemAllreadyExist(nameItem, countItem);
        // A full inventory is skipped silently here, yet SaveInt still runs.
        if (getOut) { }
        else if (Inventory.ItemsInInventory.Count < Inventory.width * Inventory.height)
        {
            Inventory.addItemToInventory(nameItem, countItem);
            Inventory.updateItemList();
            Inventory.stackableSettings();
        }
        Inventory.SaveInt();
    }
    public void AddMonney(int goldToAdd)
    {
        Gold += goldToAdd;
        // Writing the shared Gold key means the owner's networked stats load this total on their
        // next Start.
        PlayerPrefs.SetInt("Gold", Gold);
    }
    public void Dialog(string[] dialogueLines, int line)
    {
        var dialog = FindObjectOfType<DialogueManager>();
        if (!dialog.dialogActive)
        {
            dialog.dialogLines = dialogueLines;
            dialog.currentLine = line;
            dialog.showDialogue();
        }
    }
    [PunRPC]
    public void TextPanel(string text)
    {
        FindObjectOfType<TextPanel>().TextSend(text + "");
    }
}
