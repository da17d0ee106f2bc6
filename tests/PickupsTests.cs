/*
 * Checks that ground pickups, chests and space pickups credit the right holder when their
 * colliders are touched. The constructor builds a message panel and a player with a 2 by 2 bag,
 * tagged Player, and each test places pickups with Pickup and fires triggers through the engine.
 * Moving ownership to a second PhotonPlayer makes the player a copy belonging to another client,
 * and the tests expect only the owning client to add items or gold.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupsTests
{
    readonly Text message;
    readonly Inventory bag;
    readonly statsPlayer stats;
    readonly Collider2D body;

    public PickupsTests()
    {
        Engine.Reset();
        message = Scene.TextPanel();
        bag = InventoryTests.Inventory("Bag", 2, 2);
        stats = InventoryTests.Player(bag, InventoryTests.Inventory("Equip", 3, 1));
        stats.gameObject.tag = "Player";
        body = stats.GetComponent<Collider2D>();
    }

    static Collider2D Pickup<T>(string name, out T pickup) where T : Component
    {
        var go = new GameObject(name);
        pickup = go.AddComponent<T>();
        return go.AddComponent<BoxCollider2D>();
    }

    [Fact]
    public void GoldAndItemsOnTheGroundGoToTheTouchingPlayerAndVanish()
    {
        var sound = new[] { Engine.Prefab("PickupSound") };
        var coins = Pickup("Gold", out GiveGold1 gold);
        gold.Sound = sound;
        // The range MinValue 5 to MaxValue 6 is expected to always give 5.
        gold.MinValue = 5;
        gold.MaxValue = 6;
        var nuts = Pickup("Nuts", out GiveItem item);
        item.Sound = sound;
        item.nameItem = 40;
        item.countItem = 3;
        Engine.Frame();

        Engine.TriggerEnter(body, coins);
        Assert.Equal("Found 5 gold", message.text);
        Engine.TriggerEnter(body, nuts);
        Assert.Equal("Found 3 Nut", message.text);
        // A frame after both touches lets the picked-up objects' destruction take effect before
        // they are checked.
        Engine.Frame();

        Assert.Equal(5, stats.Gold);
        Assert.Equal(5, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(3, bag.ItemInfo(40));
        // A GameObject converts to false in a condition once Unity has destroyed it.
        Assert.False(coins.gameObject);
        Assert.False(nuts.gameObject);
    }

    [Fact]
    public void AChestHitBySwingDropsByItsRatesOnlyOnce()
    {
        var open = new Sprite();
        var box = Pickup("Chest", out OpenCheas chest);
        box.gameObject.AddComponent<SpriteRenderer>();
        chest.SpriteCheas = new[] { new Sprite(), open };
        chest.Sound = Engine.Prefab("ChestSound");
        chest.nameItem1 = 40;
        chest.countItem1Min = 2;
        chest.countItem1Max = 3;
        // RateLoot1 9999 and RateLoot2 -1 make the first drop certain and the second impossible,
        // so only item 40 arrives, and the 2 to 3 count is expected to give 2.
        chest.RateLoot1 = 9999;
        chest.nameItem2 = 9;
        chest.RateLoot2 = -1;
        var swing = stats.transform.Find("swing big").GetComponent<Collider2D>();
        // The second chest is cloned before any hit, so it starts closed like the first.
        var other = Object.Instantiate(box.gameObject).GetComponent<Collider2D>();
        Engine.Frame();

        // A touch by the body rather than the swing must not open the chest.
        Engine.TriggerEnter(body, box);
        Assert.False(chest.openCheas);
        Engine.TriggerEnter(swing, box);
        // The second hit on an open chest must drop nothing more: the count stays at 2.
        Engine.TriggerEnter(swing, box);

        Assert.Equal(2, bag.ItemInfo(40));
        Assert.Equal(0, bag.ItemInfo(9));
        Assert.Same(open, box.GetComponent<SpriteRenderer>().sprite);

        // Another player opens the second chest: it is open here too, and gives nothing more.
        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        // While player 2 owns the swing, the hit opens the chest without adding to this bag, and
        // the hit after ownership returns must add nothing either.
        Engine.TriggerEnter(swing, other);
        stats.photonView.TransferOwnership(PhotonNetwork.player);
        Engine.TriggerEnter(swing, other);
        Assert.Equal(2, bag.ItemInfo(40));
        Assert.Same(open, other.GetComponent<SpriteRenderer>().sprite);
    }

    // The copy of another player: counts the items sent to it, which its own client would add.
    class Sent : MonoBehaviour
    {
        public int items;

        /// <summary>
        /// The PunRPC attribute lets an RPC named AddItem on the player's PhotonView reach this
        /// method.
        /// </summary>
        [PunRPC]
        void AddItem(int nameItem, int countItem) => items++;
    }

    [Fact]
    public void AnotherPlayersTouchSendsNoItemFromHere()
    {
        var nuts = Pickup("Nuts", out GiveItem item);
        item.Sound = new[] { Engine.Prefab("PickupSound") };
        var sent = stats.gameObject.AddComponent<Sent>();
        stats.photonView.TransferOwnership(new PhotonPlayer(2, false));
        Engine.Frame();

        // The touch comes from a copy owned by player 2, so no AddItem call may be sent from here.
        Engine.TriggerEnter(body, nuts);

        Assert.Equal(0, sent.items);
    }

    [Fact]
    public void SpaceGoldAndOreGoToTheShipOnly()
    {
        var money = new GameObject("Hud").AddComponent<MoneyManager>();
        var hold = new GameObject("ShipInventory").AddComponent<ShipInventoryManager>();
        var coins = Pickup("SpaceGold", out GoldPickup gold);
        gold.value = 20;
        var rock = Pickup("Ore", out OrePickup ore);
        ore.value = 2;
        // The ship collider carries only its name, with no tag or other component.
        var ship = new GameObject("playerShip").AddComponent<BoxCollider2D>();
        Engine.Frame();

        // Ore touched by the player's body stays where it is; only the ship collects it.
        Engine.TriggerEnter(body, rock);
        Assert.Equal(0, hold.ore);
        Engine.TriggerEnter(ship, coins);
        Engine.TriggerEnter(ship, rock);
        Engine.Frame();

        Assert.Equal(20, money.Gold);
        Assert.Equal(2, hold.ore);
        Assert.False(coins.gameObject);
        Assert.False(rock.gameObject);
    }
}
