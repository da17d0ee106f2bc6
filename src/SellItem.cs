/*
 * Sells the stacked items in the sell inventory for gold. Update refreshes the item info and the
 * total price, picking a per-unit price from SellItemID. bottomSell clears the items, credits the
 * gold, saves it and redraws the balance.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;

public class SellItem : MonoBehaviour
{
  public statsPlayer StatsPlayer;
  public Inventory InventoryPlayer;
  [SerializeField]
  public Inventory ItemsInInventory;
  [SerializeField]
  public Inventory AddGold;
  public GameObject CloseSell;
  public GameObject CloseInventory;
  public int Cost;
  public Text AllCost;
  public Text PlayerGold;

  private void Start() => this.PlayerGold.text = "Gold: " + this.StatsPlayer.Gold;

  private void Update()
  {
    this.ItemInfo();
    // The total uses the Cost set on the previous frame, because Cost is updated after this line.
    this.AllCost.text = string.Empty + (this.Cost * this.ItemsInInventory.SellItemCount);
    // Unit prices are 0 for ID 9, 7 for ID 39, 8 for ID 40, 9 for ID 41 and 1 for any other ID.
    // Three items of ID 40 show 24.
    if (this.ItemsInInventory.SellItemID == 9)
      this.Cost = 0;
    else if (this.ItemsInInventory.SellItemID == 39)
      this.Cost = 7;
    else if (this.ItemsInInventory.SellItemID == 40)
      this.Cost = 8;
    else if (this.ItemsInInventory.SellItemID == 41)
      this.Cost = 9;
    else
      this.Cost = 1;
  }

  public void ItemInfo()
  {
    this.ItemsInInventory.SellItemInfo();
    this.ItemsInInventory.updateItemList();
  }

  public void bottomSell()
  {
    this.ItemsInInventory.deleteAllItems();
    // The gold is saved to PlayerPrefs under "Gold", the same key BuySell writes.
    this.StatsPlayer.Gold += this.Cost * this.ItemsInInventory.SellItemCount;
    this.InventoryPlayer.SaveInt();
    PlayerPrefs.SetInt("Gold", this.StatsPlayer.Gold);
    this.PlayerGold.text = "Gold: " + this.StatsPlayer.Gold;
  }

  public void CloseAll()
  {
    this.CloseSell.SetActive(false);
    this.CloseInventory.SetActive(false);
  }
}
