/*
 * Opens the inventory and sell panels and hides the player panel in a single call.
 */
using UnityEngine;

public class SellAll : Photon.MonoBehaviour
{
  public GameObject PanelInventory;
  public GameObject PanelPlayer;
  public GameObject PanelSell;
  public GameObject PanelSellAll;
  public FindAllObjects FindAllObjects;
  public GameObject Closeinventory;
  public GameObject PanelEguip1;

  public void SellStart()
  {
    this.PanelInventory.SetActive(true);
    this.PanelPlayer.SetActive(false);
    this.PanelSell.SetActive(true);
  }
}
