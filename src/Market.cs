/*
 * Runs an ore market panel. Each frame, Update calls CurrentMeteor on the inventory and shows the
 * ore count xx beside its price of five per unit. Sell removes the ore through the inventory and
 * adds item 0 worth 5 × xx. addItem adds AddID/AddValue the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class Market : MonoBehaviour
{
  [SerializeField]
  public Inventory ItemsInInventory;
  public int AddID;
  public int AddValue;
  public GameObject Close;
  public Text allore;
  public Text sellToo;

  private void Start()
  {
  }

  private void Update()
  {
    this.CurrentMeteor();
    this.allore.text = string.Empty + this.ItemsInInventory.xx;
    // The price is five per unit, so xx = 4 shows 20.
    this.sellToo.text = string.Empty + (this.ItemsInInventory.xx * 5);
  }

  public void Sell()
  {
    // With no ore there is nothing to convert.
    if (this.ItemsInInventory.xx == 0)
      return;
    this.ItemsInInventory.deleteItemFromInventoryWithGameObject25();
    // Item 0 is added only when checkIfItemAllreadyExist returns false and a free slot remains.
    // The inventory holds width × height slots, so a 4 × 5 grid allows 20 items.
    if (!this.ItemsInInventory.checkIfItemAllreadyExist(0, 5 * this.ItemsInInventory.xx) && this.ItemsInInventory.ItemsInInventory.Count < this.ItemsInInventory.width * this.ItemsInInventory.height)
    {
      this.ItemsInInventory.addItemToInventory(0, 5 * this.ItemsInInventory.xx);
      this.ItemsInInventory.updateItemList();
      this.ItemsInInventory.stackableSettings();
    }
    this.ItemsInInventory.updateIconSize();
  }

  public void CurrentMeteor() => this.ItemsInInventory.deleteItemFromInventoryWithGameObject3();

  public void addItem()
  {
    if (!this.ItemsInInventory.checkIfItemAllreadyExist(this.AddID, this.AddValue) && this.ItemsInInventory.ItemsInInventory.Count < this.ItemsInInventory.width * this.ItemsInInventory.height)
    {
      this.ItemsInInventory.addItemToInventory(this.AddID, this.AddValue);
      this.ItemsInInventory.updateItemList();
      this.ItemsInInventory.stackableSettings();
    }
    // Icon sizes are refreshed even when nothing was added.
    this.ItemsInInventory.updateIconSize();
    this.ItemsInInventory.updateItemList();
    this.ItemsInInventory.stackableSettings();
  }

  public void DeleteAll() => this.ItemsInInventory.addItemToInventory22(2, 1, 1);

  /// <summary>
  /// Each call flips Close between active and inactive.
  /// </summary>
  public void CloseMarcet() => this.Close.SetActive(!this.Close.activeSelf);
}
