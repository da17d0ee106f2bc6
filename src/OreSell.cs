/*
 * Shows the ore-sell panel when a colliding object's name contains "Player" and hides it again
 * when a collision ends.
 */
using Assets.Scripts.UI;
using UnityEngine;

public class OreSell : MonoBehaviour
{
  public GameObject PanelSellOre;
  public FindAllObjects FindAllObjects;

  private void OnCollisionEnter2D(Collision2D collision)
  {
    if (!collision.gameObject.name.Contains("Player"))
      return;
    PlayerController playerController = collision.gameObject.GetComponent("PlayerController") as PlayerController;
    FindAllObjects component = GameObject.FindWithTag("FindAllObjectsHere").GetComponent<FindAllObjects>();
    this.PanelSellOre.SetActive(true);
  }

  /// <summary>
  /// Any collision exit hides the panel, whatever its name.
  /// </summary>
  private void OnCollisionExit2D(Collision2D collision) => this.PanelSellOre.SetActive(false);
}
