/*
 * Exercises the player's bag and equipment: items arrive through the AddItem RPC, stack, show
 * messages, are saved through PlayerPrefs and return in a later run. Each test gets a 2 by 2 bag,
 * a 3 by 1 equipment inventory, a HUD whose FindAllObjects points at both, and a player with
 * Strength 10 and a "swing big" child collider. Inventory, Player and At are internal so other
 * test classes can build the same setup. At reads a slot's contents from the slot container's
 * children.
 */
using System;
using System.IO;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests
{
    readonly Text message;
    readonly Inventory bag;
    readonly Inventory equip;
    readonly statsPlayer stats;
    readonly Collider2D swing;

    public InventoryTests()
    {
        Engine.Reset();
        message = Scene.TextPanel();
        // A 2 by 2 bag gives four slots, which the full-bag test fills.
        bag = Inventory("Bag", 2, 2);
        equip = Inventory("Equip", 3, 1);
        stats = Player(bag, equip);
        swing = stats.transform.Find("swing big").GetComponent<Collider2D>();
        // After this frame the slot containers hold the slot children that At indexes.
        Engine.Frame();
    }

    // An inventory as the scene holds it: the object, its size and an empty slot container.
    internal static Inventory Inventory(string name, int width, int height)
    {
        var inventory = new GameObject(name).AddComponent<Inventory>();
        inventory.width = width;
        inventory.height = height;
        inventory.SlotContainer = new GameObject("Slots");
        inventory.SlotContainer.transform.SetParent(inventory.transform);
        return inventory;
    }

    // The HUD that points at the bag and the equipment, and the local player with its swing.
    internal static statsPlayer Player(Inventory bag, Inventory equip)
    {
        var hud = new GameObject("Hud") { tag = "FindAllObjectsHere" };
        var all = hud.AddComponent<FindAllObjects>();
        all.InventoryItems = bag;
        all.CharacterEquip = equip;
        var player = new GameObject("Player");
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<PhotonView>();
        player.AddComponent<PlayerInventory>();
        var stats = player.AddComponent<statsPlayer>();
        stats.Strength = 10;
        var swing = new GameObject("swing big");
        swing.transform.SetParent(player.transform);
        swing.AddComponent<BoxCollider2D>();
        return stats;
    }

    internal static Item At(Inventory inventory, int slot)
    {
        var s = inventory.SlotContainer.transform.GetChild(slot);
        // A slot's first child is the item object; an empty slot gives null instead of an item.
        return s.childCount == 0 ? null : s.GetChild(0).GetComponent<ItemOnObject>().item;
    }

    [Fact]
    public void ItemsStackAreSavedAndComeBackInTheNextRun()
    {
        // A unique temp file keeps this save apart; the finally block deletes it even when an
        // assertion fails.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        PlayerPrefs.Open(file);
        try
        {
            // Adding 3 and then 2 of item 40 stacks them in slot 0 showing 5, with the message
            // naming only the last count; the sword then takes a second slot, so the bag holds two
            // entries.
            stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 3);
            stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 2);
            Assert.Equal("Found 2 Nut", message.text);
            stats.photonView.RPC("AddItem", PhotonTargets.All, 9, 1);
            Assert.Equal("Found Sword", message.text);
            Assert.Equal(2, bag.ItemsInInventory.Count);
            Assert.Equal("5", bag.SlotContainer.transform.GetChild(0).GetComponentInChildren<Text>().text);

            // After a reset the same file is reopened and a new bag is built from the save alone;
            // one frame restores 5 of item 40, the sword in slot 1 and an empty slot 2.
            Engine.Reset();
            PlayerPrefs.Open(file);
            var again = Inventory("Bag", 2, 2);
            Engine.Frame();

            Assert.Equal(5, again.ItemInfo(40));
            Assert.Equal("Sword", At(again, 1).itemName);
            Assert.Null(At(again, 2));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void AFullStackTakesANewSlotAndAFullBagTakesNothing()
    {
        // The four swords fill the 2 by 2 bag one per slot, so item 40 finds no room: its count
        // stays 0 and the full message shows.
        for (int i = 0; i < 4; i++)
            stats.photonView.RPC("AddItem", PhotonTargets.All, 9, 1);
        stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 1);

        Assert.Equal(4, bag.ItemInfo(9));
        Assert.Equal(0, bag.ItemInfo(40));
        Assert.Equal("Inventory is full", message.text);
    }

    [Fact]
    public void TheSwordIsEquippedOnceAndAddsItsStrength()
    {
        var giver = new GameObject("House");
        giver.AddComponent<StartGiveSword>();
        var box = giver.AddComponent<BoxCollider2D>();
        Engine.Frame();

        // While another client owns the player, touching the house gives nothing and leaves the
        // message empty.
        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        Engine.TriggerEnter(swing, box);
        Assert.Equal("", message.text);
        stats.photonView.TransferOwnership(PhotonNetwork.player);

        // As local owner the sword lands in equipment slot 1, Strength goes from 10 to 15, Word11
        // is saved as 1 and the new-location message shows.
        Engine.TriggerEnter(swing, box);
        Assert.Equal("Sword", At(equip, 1).itemName);
        Assert.Equal(15, stats.Strength);
        Assert.Equal(1, PlayerPrefs.GetInt("Word11"));
        Assert.Equal("New location is open", message.text);

        message.text = "";
        // A third touch changes nothing: still one item in slot 1, Strength 15, an empty bag and
        // no message.
        Engine.TriggerEnter(swing, box);
        Assert.Equal(1, equip.SlotContainer.transform.GetChild(1).childCount);
        Assert.Equal(15, stats.Strength);
        Assert.Empty(bag.ItemsInInventory);
        Assert.Equal("", message.text);
    }

    [Fact]
    public void AMapScrollShowsItsInfoAndOpensAPlaceWhenUsed()
    {
        // The use inventory has two slots; the button is wired to it and the bag, and its hidden
        // info panel has a Text child for the description.
        var use = Inventory("Use", 2, 1);
        var button = new GameObject("UseButton").AddComponent<InvUseItem>();
        button.inv = use;
        button.InventoryPlayer = bag;
        button.SlotContainer = use.SlotContainer;
        button.PanelInfo = new GameObject("Info");
        var info = new GameObject("InfoText").AddComponent<Text>();
        info.transform.SetParent(button.PanelInfo.transform);
        button.PanelInfo.SetActive(false);
        stats.photonView.RPC("AddItem", PhotonTargets.All, 50, 1);
        Engine.Frame();

        var scroll = bag.SlotContainer.transform.GetChild(0).GetChild(0).GetComponent<DragItem>();
        // With the scroll in use slot 1, Button2 shows the panel with the scroll's description.
        scroll.Drop(use.SlotContainer.transform.GetChild(1));
        button.Button2();
        Assert.True(button.PanelInfo.activeSelf);
        Assert.Equal("Opens a new place on the world map", info.text);

        // In use slot 0 the scroll is recorded as BagValue0 = 1; Button uses it, saves Word13,
        // shows the message, empties slot 0 and sets BagValue0 back to 0.
        scroll.Drop(use.SlotContainer.transform.GetChild(0));
        Assert.Equal(1, PlayerPrefs.GetInt("BagValue0"));
        button.Button();

        Assert.Equal(1, PlayerPrefs.GetInt("Word13"));
        Assert.Equal("New location is open", message.text);
        Assert.Null(At(use, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("BagValue0"));
    }

    [Fact]
    public void SpaceButtonsOpenOneInventoryPageAtATime()
    {
        var ui = new GameObject("InventoryUI").AddComponent<UIInventory>();
        ui.PanelInventory = new GameObject("Inventory");
        ui.PanelPlayer = new GameObject("Player");
        ui.PanelShip = new GameObject("Ship");
        ui.PanelUse = new GameObject("Use");
        // SpaceUI is given no reference to the inventory UI here, yet after one frame its buttons
        // switch these panels.
        var space = new GameObject("SpaceUI").AddComponent<SpaceUI>();
        Engine.Frame();

        // Close hides all four panels; InventoryUp shows inventory and player; the ship page hides
        // player and use; the use page hides ship.
        space.Close();
        Assert.False(ui.PanelInventory.activeSelf || ui.PanelPlayer.activeSelf || ui.PanelShip.activeSelf || ui.PanelUse.activeSelf);
        space.InventoryUp();
        Assert.True(ui.PanelInventory.activeSelf && ui.PanelPlayer.activeSelf);
        space.OpenPanelShip();
        Assert.True(ui.PanelShip.activeSelf && !ui.PanelPlayer.activeSelf && !ui.PanelUse.activeSelf);
        space.OpenPanelUse();
        Assert.True(ui.PanelUse.activeSelf && !ui.PanelShip.activeSelf);
    }
}
