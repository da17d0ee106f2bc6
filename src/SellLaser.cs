/*
 * Runs a shop screen. ShopOpen shows the buy panel and fills the shop inventory with up to eight
 * configured item ids. It also turns each configured slot from a draggable item into a BuySell
 * button that carries its price and id. The header shows the Gold value read from the statsPlayer
 * reference, and RefreshGold rewrites that text when it is called. CloseShop empties the shop
 * inventory, hides the price labels and swaps the panels back. A slot whose id is 0 counts as
 * empty and is left untouched.
 */
using Assets.Scripts.UI;
using Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The eight slots each use a group of four fields with the same number: the price label, the slot
/// object, the item id and the price. ShopOpen handles the groups in order from 1 to 8.
/// </summary>
public class SellLaser : UnityEngine.MonoBehaviour
{	
	public GameObject PanelInventoryPlayer;
	public GameObject PanelPlayer;
	public GameObject PanelBuy;
	/// <summary>
	/// This is the shop-side inventory that ShopOpen fills and CloseShop clears. Its width times
	/// height is the item count checked before each add.
	/// </summary>
	public Inventory PanelInventoryBuy;
	/// <summary>
	/// This is the source of the Gold value shown in GoldAll, and it is only read here.
	/// </summary>
	public statsPlayer collision;
	public Text CostSlot1;
    public GameObject Slot1;
    /// <summary>
    /// A value of zero marks slot 1 as unused, so ShopOpen skips it and its price label stays
    /// hidden; the same rule holds for idItem2 to idItem8.
    /// </summary>
    public int idItem1;
    /// <summary>
    /// This one field is copied both to the visible label and to the slot's BuySell.Cost, so the
    /// shown price and the price handed to BuySell always match.
    /// </summary>
    public int costItem1;
	public Text CostSlot2;
    public GameObject Slot2;
    public int idItem2;
    public int costItem2;
	public Text CostSlot3;
    public GameObject Slot3;
    public int idItem3;
    public int costItem3;
	public Text CostSlot4;
    public GameObject Slot4;
    public int idItem4;
    public int costItem4;
	public Text CostSlot5;
    public GameObject Slot5;
    public int idItem5;
    public int costItem5;
	public Text CostSlot6;
    public GameObject Slot6;
    public int idItem6;
    public int costItem6;
	public Text CostSlot7;
    public GameObject Slot7;
    public int idItem7;
    public int costItem7;
	public Text CostSlot8;
    public GameObject Slot8;
    public int idItem8;
    public int costItem8;
	public Text NameShop;
	/// <summary>
	/// This is copied into NameShop each time the shop opens, so a change takes effect on the next
	/// ShopOpen.
	/// </summary>
	public string NameShopText;
	public Text GoldAll;
		 
	
	 
	/// <summary>
	/// This must run before anything can be bought, because it enables BuySell and sets Cost and
	/// IdItemAdd on each slot. If it is called again without CloseShop, no id is added a second
	/// time while checkIfItemAllreadyExist returns true for it.
	/// </summary>
	public void ShopOpen()
	{
		// Concatenating with string.Empty yields a string, so a null NameShopText gives an empty
		// title.
		NameShop.text = string.Empty + NameShopText;
		GoldAll.text = "Gold: " + collision.Gold;
		// The player inventory panel is shown beside the shop while the player panel is hidden.
		// CloseShop reverses all three of these settings.
		PanelInventoryPlayer.SetActive(true);
		PanelPlayer.SetActive(false);
		PanelBuy.SetActive(true);
        if (idItem1 != 0)
        {

            // When this returns true the item is not added again, but the slot below is still set
            // up for selling.
            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem1, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                // This is a capacity guard. With width 4 and height 2 the shop holds 8 entries, so
                // once 8 are present a further id is not added, although its slot still gets a
                // price and BuySell. All slots share one count, so earlier slots win when space
                // runs out.
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    // The three refresh calls run only when an add actually happened.
                    PanelInventoryBuy.addItemToInventory(idItem1, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            // Disabling DragItem and enabling BuySell switches the slot from drag-and-drop to
            // click-to-buy. Both components must exist on the slot or its children, or this line
            // throws a NullReferenceException.
            Slot1.GetComponentInChildren<DragItem>().enabled = false;
			Slot1.GetComponent<BuySell>().enabled = true;

		
				// GetComponentsInChildren includes the slot's own Image, so every image, the
				// slot's own included, stops receiving pointer events here.
				Image[] otherImages = Slot1.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			// Only the slot's own Image is switched back on afterwards. Because of this order,
			// clicks land on the slot object that holds BuySell rather than on its child icons.
			Slot1.GetComponent<Image>().raycastTarget = true;

            // Price labels are shown only for configured slots, and CloseShop hides all eight.
            CostSlot1.gameObject.SetActive(true);
			CostSlot1.text = string.Empty + costItem1;
	    	// Cost and IdItemAdd are rewritten on every open, so Inspector changes to costItem1 or
	    	// idItem1 apply at the next ShopOpen.
	    	Slot1.GetComponent<BuySell>().Cost = costItem1;
			Slot1.GetComponent<BuySell>().IdItemAdd = idItem1;
		}
        // Slots 2 to 8 repeat the slot 1 steps exactly, each with its own fields, so a change to
        // one block must be copied to all eight.
        if (idItem2 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem2, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem2, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot2.GetComponentInChildren<DragItem>().enabled = false;
			Slot2.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot2.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot2.GetComponent<Image>().raycastTarget = true;
			CostSlot2.gameObject.SetActive(true);
			CostSlot2.text = string.Empty + costItem2;
	    	Slot2.GetComponent<BuySell>().Cost = costItem2;
			Slot2.GetComponent<BuySell>().IdItemAdd = idItem2;
		}
        // Slot 3 follows the same steps as slot 1 and adds to the same shared capacity count.
        if (idItem3 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem3, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem3, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot3.GetComponentInChildren<DragItem>().enabled = false;
			Slot3.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot3.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot3.GetComponent<Image>().raycastTarget = true;
			CostSlot3.gameObject.SetActive(true);
			CostSlot3.text = string.Empty + costItem3;
	    	Slot3.GetComponent<BuySell>().Cost = costItem3;
			Slot3.GetComponent<BuySell>().IdItemAdd = idItem3;
		}
        if (idItem4 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem4, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem4, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot4.GetComponentInChildren<DragItem>().enabled = false;
			Slot4.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot4.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot4.GetComponent<Image>().raycastTarget = true;
			CostSlot4.gameObject.SetActive(true);
			CostSlot4.text = string.Empty + costItem4;
	    	Slot4.GetComponent<BuySell>().Cost = costItem4;
			Slot4.GetComponent<BuySell>().IdItemAdd = idItem4;
		}
        // Slot 5 follows the same steps; by this point up to four earlier adds may already have
        // used up the shop's capacity.
        if (idItem5 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem5, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem5, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot5.GetComponentInChildren<DragItem>().enabled = false;
			Slot5.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot5.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot5.GetComponent<Image>().raycastTarget = true;
			CostSlot5.gameObject.SetActive(true);
			CostSlot5.text = string.Empty + costItem5;
	    	Slot5.GetComponent<BuySell>().Cost = costItem5;
			Slot5.GetComponent<BuySell>().IdItemAdd = idItem5;
		}
        if (idItem6 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem6, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem6, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot6.GetComponentInChildren<DragItem>().enabled = false;
			Slot6.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot6.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot6.GetComponent<Image>().raycastTarget = true;
			CostSlot6.gameObject.SetActive(true);
			CostSlot6.text = string.Empty + costItem6;
	    	Slot6.GetComponent<BuySell>().Cost = costItem6;
			Slot6.GetComponent<BuySell>().IdItemAdd = idItem6;
		}
        if (idItem7 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem7, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem7, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot7.GetComponentInChildren<DragItem>().enabled = false;
            Slot7.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot7.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot7.GetComponent<Image>().raycastTarget = true;
			CostSlot7.gameObject.SetActive(true);
			CostSlot7.text = string.Empty + costItem7;
	    	Slot7.GetComponent<BuySell>().Cost = costItem7;
			Slot7.GetComponent<BuySell>().IdItemAdd = idItem7;
		}
        // This is the last slot. The gold text is not refreshed again after it, because it was set
        // at the start of the method.
        if (idItem8 != 0)
        {

            var itemAlreadExist = PanelInventoryBuy.checkIfItemAllreadyExist(idItem8, 1);
            if (itemAlreadExist)
            {

            }
            else
            {
                if (PanelInventoryBuy.ItemsInInventory.Count <
                    (PanelInventoryBuy.width * PanelInventoryBuy.height))
                {
                    PanelInventoryBuy.addItemToInventory(idItem8, 1);
                    PanelInventoryBuy.updateItemList();
                    PanelInventoryBuy.stackableSettings();
                    PanelInventoryBuy.updateIconSize();
                }
            }
            Slot8.GetComponentInChildren<DragItem>().enabled = false;
			Slot8.GetComponent<BuySell>().enabled = true;
			
				Image[] otherImages = Slot8.GetComponentsInChildren<Image>();
			foreach (Image otherImage in otherImages)
			{
				otherImage.raycastTarget = false;
			}
			Slot8.GetComponent<Image>().raycastTarget = true;
			CostSlot8.gameObject.SetActive(true);
			CostSlot8.text = string.Empty + costItem8;
	    	Slot8.GetComponent<BuySell>().Cost = costItem8;
			Slot8.GetComponent<BuySell>().IdItemAdd = idItem8;
		}
	}

	/// <summary>
	/// Call this after collision.Gold changes while the shop is open, since ShopOpen writes the
	/// gold text only once.
	/// </summary>
	public void RefreshGold()
	{
		GoldAll.text = "Gold: " + collision.Gold;
	}
     
    /// <summary>
    /// This reverses ShopOpen's panel and label changes. The slot components and raycast settings
    /// keep the values ShopOpen gave them until the next ShopOpen sets them again.
    /// </summary>
    public void CloseShop()
	{
		// The shop inventory is cleared through deleteAllItems, so the next ShopOpen adds the
		// configured ids again.
		PanelInventoryBuy.deleteAllItems();
		
		// All eight labels are hidden, including those of slots with id 0, which ShopOpen never
		// showed.
		CostSlot1.gameObject.SetActive(false);
		CostSlot2.gameObject.SetActive(false);
		CostSlot3.gameObject.SetActive(false);
		CostSlot4.gameObject.SetActive(false);
		CostSlot5.gameObject.SetActive(false);
		CostSlot6.gameObject.SetActive(false);
		CostSlot7.gameObject.SetActive(false);
		CostSlot8.gameObject.SetActive(false);
		// Panel visibility returns to its pre-shop state: the player panel is on and both shop
		// panels are off.
		PanelInventoryPlayer.SetActive(false);
		PanelPlayer.SetActive(true);
		PanelBuy.SetActive(false);
	}
}
