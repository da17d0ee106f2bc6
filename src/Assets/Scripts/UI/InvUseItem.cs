/*
 * Runs two UI buttons over a slot container: the first uses a map-opening item from slot 0, and
 * the second shows the description of the item in slot 1. Both read the item through the
 * ItemOnObject component of the slot's first child.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class InvUseItem : MonoBehaviour {

        public Inventory InventoryPlayer;

        public GameObject PanelInfo;

        public GameObject SlotContainer;

        public Inventory inv;

        /// <summary>
        /// Acts only when slot 0 holds an item that has at least two attributes and whose second
        /// attribute is named OpenNewMapNumber; the Count check keeps index 1 in range.
        /// </summary>
        public void Button () {
           
            //get attribute 1
            if (SlotContainer.transform.GetChild(0).childCount != 0 && SlotContainer.transform.GetChild(0).GetChild(0).GetComponent<ItemOnObject>().item.itemAttributes.Count > 1
                && SlotContainer.transform.GetChild(0).GetChild(0).GetComponent<ItemOnObject>().item.itemAttributes[1].attributeName == "OpenNewMapNumber")
            {
                inv.ConsumeItem(SlotContainer.transform.GetChild(0).GetChild(0).GetComponent<ItemOnObject>().item);
                // After the map item is used, every item in inv is removed, and then the separate
                // InventoryPlayer inventory is saved.
                inv.deleteAllItems();
                InventoryPlayer.SaveInt();
            }
           
        }

        /// <summary>
        /// Does nothing when slot 1 is empty; otherwise it opens PanelInfo and puts the item's
        /// description into the first Text found under it.
        /// </summary>
        public void Button2()
        {
            if (SlotContainer.transform.GetChild(1).childCount != 0)
            {
                PanelInfo.SetActive(true);
                PanelInfo.GetComponentInChildren<Text>().text = SlotContainer.transform.GetChild(1).GetChild(0).GetComponent<ItemOnObject>().item.itemDesc;
            }
        }
    }
}
