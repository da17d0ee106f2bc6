/*
 * When a Player-tagged collider enters this trigger, finds the scene's SpaceUI and shows its
 * button. Leaving the trigger hides the button again.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Planet1 : MonoBehaviour
{
  public string levelToLoad;
  public string exisPoint;
  private PlayerController thePlayer;
  private RaycastHit hit;
  private Ray MyRay;

  private void OnTriggerEnter2D(Collider2D collider)
  {
    if (!collider.CompareTag("Player"))
      return;
    SpaceUI spaceUi = (SpaceUI) Object.FindObjectOfType(typeof (SpaceUI));
    // Without a SpaceUI in the scene, both handlers do nothing.
    if (!(spaceUi != null))
      return;
    spaceUi.ShowButton();
  }

  private void OnTriggerExit2D(Collider2D collision)
  {
    if (!collision.CompareTag("Player"))
      return;
    SpaceUI spaceUi = (SpaceUI) Object.FindObjectOfType(typeof (SpaceUI));
    if (!(spaceUi != null))
      return;
    spaceUi.FalseButton();
  }
}
