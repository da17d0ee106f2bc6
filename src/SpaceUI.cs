/*
 * Button handlers for the space HUD. Most show, hide or toggle one assigned panel, and the
 * inventory buttons forward to the UIInventory found in Start. Station1 calls ShowButton and
 * FalseButton as the player enters and leaves a station trigger.
 */
using UnityEngine;

public class SpaceUI : MonoBehaviour {
    public GameObject BogMap;
    public GameObject CameraShowMiniMap;
    public GameObject ShowMiniMap;
    public GameObject MapPlayer;
    [SerializeField] private GameObject _menu;
    public GameObject Button1;
    public GameObject PanelMarcet;
    public GameObject EqipShip;
    public GameObject EqipPlayer;
    public GameObject Inventory;
    public GameObject PanelReklami;
    public GameObject PanelPlayer;
    public GameObject ButtonNoMap;

    UIInventory _UIInventory;
    private void Start()
    {
        if (_UIInventory == null)
        {
            // The forwarding methods below rely on this lookup and throw when used if no
            // UIInventory was found.
            _UIInventory = FindObjectOfType<UIInventory>();
        }
    }
    public void ButtonShowMap()
    {
        // Only opens the map; nothing in this class closes it.
        BogMap.SetActive(true);
        CameraShowMiniMap.SetActive(true);
    }
    public void OpenMenu()
    {
        // Toggle handlers flip activeSelf, so one button both opens and closes its panel.
        _menu.SetActive(!_menu.activeSelf);
    }

    public void EqipShiP()
    {
        EqipShip.SetActive(!EqipShip.activeSelf);

    }
    public void InventorY()
    {
        // Opens the inventory together with the player panel and hides ButtonNoMap.
        Inventory.SetActive(true);
        PanelPlayer.SetActive(true);
        ButtonNoMap.SetActive(false);
    }
    public void EqipPlayeR()
    {
        EqipPlayer.SetActive(!EqipPlayer.activeSelf);
    }
    public void ShowButton()
    {
        Button1.SetActive(true);
    }
    public void FalseButton()
    {
        Button1.SetActive(false);

    }
    public void ClosePanel()
    {
        PanelMarcet.SetActive(false);
    }

    public void PanelReklamI()
    {
        PanelReklami.SetActive(!PanelReklami.activeSelf);
    }
    public void ClosePanelReklama()
    {
        PanelReklami.SetActive(false);
    }

    public void OpenPanelPlayer()
    {
        _UIInventory.OpenPanelPlayer();
    }
    public void OpenPanelShip()
    {
        _UIInventory.OpenPanelShip();
    }
    public void OpenPanelUse()
    {
        _UIInventory.OpenPanelUse();
    }

    public void Close()
    {
        _UIInventory.Close();
    }

    public void InventoryUp()
    {
        _UIInventory.InventoryUp();
    }
}
