/*
 * Shows the bag with one of its three pages. Each Open method activates its own page and
 * deactivates the other two, so at most one page shows at a time. InventoryUp opens the bag on the
 * player page, and Close hides all four panels. All four panel fields must be set, since every
 * method touches them.
 */
using UnityEngine;

/// <summary>
/// The inventory window: the bag and its three pages (player gear, ship gear, items to use).
/// </summary>
public class UIInventory : MonoBehaviour
{
    public GameObject PanelInventory;
    public GameObject PanelPlayer;
    public GameObject PanelShip;
    public GameObject PanelUse;

    public void Close()
    {
        PanelInventory.SetActive(false);
        PanelPlayer.SetActive(false);
        PanelShip.SetActive(false);
        PanelUse.SetActive(false);
    }

    public void InventoryUp()
    {
        PanelInventory.SetActive(true);
        OpenPanelPlayer();
    }

    public void OpenPanelPlayer()
    {
        PanelPlayer.SetActive(true);
        PanelShip.SetActive(false);
        PanelUse.SetActive(false);
    }

    public void OpenPanelShip()
    {
        PanelPlayer.SetActive(false);
        PanelShip.SetActive(true);
        PanelUse.SetActive(false);
    }

    public void OpenPanelUse()
    {
        PanelPlayer.SetActive(false);
        PanelShip.SetActive(false);
        PanelUse.SetActive(true);
    }
}
