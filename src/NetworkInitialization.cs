/*
 * For the local player's own object, sets the owner's nickname to "Player" plus its ID. After half
 * a second it enables this object's 2D colliders, its sprite and its direct children.
 */
using UnityEngine;

public class NetworkInitialization : Photon.MonoBehaviour
{
  private void Awake()
  {
    if (this.photonView.isMine && this.photonView.owner != null)
      this.photonView.owner.NickName = "Player" + this.photonView.owner.ID;
    // Invoke runs Inic once after 0.5 s on every copy, whether owned locally or not.
    this.Invoke("Inic", 0.5f);
  }

  private void Inic()
  {
    foreach (Collider2D collider in this.GetComponents<Collider2D>())
      collider.enabled = true;
    this.GetComponent<SpriteRenderer>().enabled = true;
    // Only direct children are activated. Iterating a Transform does not reach grandchildren.
    foreach (Transform child in this.transform)
      child.gameObject.SetActive(true);
  }

  private void OnPhotonInstantiate(PhotonMessageInfo info)
  {
    object[] instantiationData = this.photonView.instantiationData;
  }
}
