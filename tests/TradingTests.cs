/*
 * Checks buying from a shop, selling through a sell window and selling ore at a market. The
 * constructor starts PlayerPrefs Gold at 15 and builds a player with a 2 by 2 bag, whose swing
 * collider opens shops by touching the seller. Items move by calling DragItem.Drop with a target
 * slot, and gold is checked both in PlayerPrefs and on the panels' Text objects, which the Text
 * helper makes.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TradingTests
{
    readonly Inventory bag;
    readonly statsPlayer stats;
    readonly Collider2D swing;

    public TradingTests()
    {
        Engine.Reset();
        Scene.TextPanel();
        // 15 gold pays for one item at 10 but not for a second.
        PlayerPrefs.SetInt("Gold", 15);
        bag = InventoryTests.Inventory("Bag", 2, 2);
        stats = InventoryTests.Player(bag, InventoryTests.Inventory("Equip", 3, 1));
        swing = stats.transform.Find("swing big").GetComponent<Collider2D>();
    }

    static Text Text(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    [Fact]
    public void AShopSellsToAPlayerWithEnoughGoldOnly()
    {
        var goods = InventoryTests.Inventory("ShopGoods", 2, 1);
        var slot = new GameObject("Slot1");
        slot.transform.SetParent(goods.SlotContainer.transform);
        slot.AddComponent<Image>();
        var buy = slot.AddComponent<BuySell>();
        var shop = new GameObject("ShopPanel").AddComponent<SellLaser>();
        shop.PanelInventoryPlayer = new GameObject("Inventory");
        shop.PanelPlayer = new GameObject("Player");
        shop.PanelBuy = new GameObject("Buy");
        shop.PanelInventoryBuy = goods;
        shop.Slot1 = slot;
        shop.CostSlot1 = Text("Cost1");
        shop.NameShop = Text("Name");
        shop.GoldAll = Text("Gold");
        buy.SellLaser = shop;
        var seller = new GameObject("Farmer");
        var sellerBox = seller.AddComponent<BoxCollider2D>();
        var list = seller.AddComponent<ShopDown>();
        list.NameShop = "Farmer";
        list._idItem1 = 39;
        list._costItem1 = 10;
        Engine.Frame();

        // Hitting the seller fills the shop from ShopDown: item 39 at cost 10 in the first slot,
        // with the player's 15 gold shown.
        Engine.TriggerEnter(swing, sellerBox);
        Assert.Equal("10", shop.CostSlot1.text);
        Assert.Equal("Gold: 15", shop.GoldAll.text);
        Assert.Equal("Carrot", InventoryTests.At(goods, 0).itemName);
        // Dragging the shop item into the bag does not buy it; only the button does.
        slot.GetComponentInChildren<DragItem>().Drop(bag.SlotContainer.transform.GetChild(0));
        Assert.Equal(0, bag.ItemInfo(39));

        // First press: 15 - 10 leaves 5 gold and one item 39 in the bag.
        buy.BuySellButton();
        Assert.Equal(1, bag.ItemInfo(39));
        Assert.Equal(5, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("Gold: 5", shop.GoldAll.text);

        // With 5 gold, under the cost of 10, the second press changes neither the bag nor
        // stats.Gold.
        buy.BuySellButton();
        Assert.Equal(1, bag.ItemInfo(39));
        Assert.Equal(5, stats.Gold);
    }

    [Fact]
    public void ItemsDroppedInTheSellWindowPayTheirPriceTimesTheCount()
    {
        var window = InventoryTests.Inventory("SellWindow", 1, 1);
        var panel = new GameObject("PanelSell");
        panel.SetActive(false);
        var sell = panel.AddComponent<SellItem>();
        sell.InventoryPlayer = bag;
        sell.ItemsInInventory = window;
        sell.AllCost = Text("AllCost");
        sell.PlayerGold = Text("PlayerGold");
        var all = new GameObject("SellAll").AddComponent<SellAll>();
        all.PanelInventory = new GameObject("Inventory");
        all.PanelPlayer = new GameObject("Player");
        all.PanelSell = panel;
        var trader = new GameObject("Trader");
        var traderBox = trader.AddComponent<BoxCollider2D>();
        trader.AddComponent<SellDown>();
        Engine.Frame();
        // Three of item 40 go into the bag before the trade.
        stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 3);

        Engine.TriggerEnter(swing, traderBox);
        Engine.Frame();
        Assert.Equal("Gold: 15", sell.PlayerGold.text);
        // The first bag slot, holding the 3 of item 40, is dropped into the sell window's only
        // slot.
        bag.SlotContainer.transform.GetChild(0).GetChild(0).GetComponent<DragItem>().Drop(window.SlotContainer.transform.GetChild(0));
        Engine.Run(0.05f);
        // A total of 24 for a stack of 3 is 8 a piece.
        Assert.Equal("24", sell.AllCost.text);

        // Selling adds 24 to the 15 gold, giving 39, empties the window and sets the saved
        // BagValue0 to 0.
        sell.bottomSell();
        Assert.Equal(39, PlayerPrefs.GetInt("Gold"));
        Assert.Equal("Gold: 39", sell.PlayerGold.text);
        Assert.Null(InventoryTests.At(window, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("BagValue0"));
    }

    [Fact]
    public void TheMarketPaysFiveGoldAPieceForAllOre()
    {
        var market = new GameObject("Market").AddComponent<Market>();
        market.ItemsInInventory = bag;
        market.allore = Text("AllOre");
        market.sellToo = Text("SellToo");
        var stall = new GameObject("OreSell");
        var stallBox = stall.AddComponent<BoxCollider2D>();
        var oreSell = stall.AddComponent<OreSell>();
        oreSell.PanelSellOre = market.gameObject;
        Engine.Frame();
        // Items 1 and 3 make 4 + 8 = 12 pieces of ore; item 40 is not ore.
        stats.photonView.RPC("AddItem", PhotonTargets.All, 1, 4);
        stats.photonView.RPC("AddItem", PhotonTargets.All, 3, 8);
        stats.photonView.RPC("AddItem", PhotonTargets.All, 40, 2);
        // The market starts inactive, and its texts are filled only after the player's body
        // collides with the stall.
        market.gameObject.SetActive(false);

        Engine.CollisionEnter(stats.GetComponent<Collider2D>(), stallBox);
        Engine.Frame();
        Assert.Equal("12", market.allore.text);
        // 12 pieces at 5 gold each make 60.
        Assert.Equal("60", market.sellToo.text);

        market.Sell();
        Engine.Frame();
        Assert.Equal(0, bag.ItemInfo(1) + bag.ItemInfo(3));
        // The 60 gold is paid as item 0 in the bag, and item 40 is left untouched.
        Assert.Equal(60, bag.ItemInfo(0));
        Assert.Equal(2, bag.ItemInfo(40));
        Assert.Equal("0", market.allore.text);

        // With no ore left, a second sale adds nothing.
        market.Sell();
        Assert.Equal(60, bag.ItemInfo(0));
    }
}
