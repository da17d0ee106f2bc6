/*
 * Buys one item for the local player, paid in gold.
 */
using Assets.Scripts.UI;
using UnityEngine;

public class BuySell : MonoBehaviour
{
  public SellLaser SellLaser;
  public int Cost;
  public int IdItemAdd;
  public FindAllObjects FindAllObjects;
  public Inventory InventoryGold;

  private void Start()
  {
  }

  private void Update()
  {
  }

  public void BuySellButton()
  {
    FindAllObjects component = GameObject.FindWithTag("FindAllObjectsHere").GetComponent<FindAllObjects>();
    // Only the locally owned statsPlayer with Gold of at least Cost buys. The item is added on
    // every client through the AddItem RPC. The gold is then deducted locally, saved and redrawn,
    // so Gold 50 with Cost 30 leaves 20.
    foreach (statsPlayer statsPlayer in Object.FindObjectsOfType<statsPlayer>())
    {
      if (statsPlayer.gameObject.GetComponent<PhotonView>().isMine && statsPlayer.GetComponent<statsPlayer>().Gold >= this.Cost)
      {
        statsPlayer.GetComponent<PhotonView>().RPC("AddItem", PhotonTargets.All, this.IdItemAdd, 1);
        statsPlayer.GetComponent<statsPlayer>().Gold -= this.Cost;
        PlayerPrefs.SetInt("Gold", statsPlayer.GetComponent<statsPlayer>().Gold);
        this.SellLaser.RefreshGold();
      }
    }
  }

  private void RefreshCost()
  {
  }
}
