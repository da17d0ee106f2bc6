/*
 * Requires a PhotonView on the same object. Its Unity and Photon callbacks have empty bodies, so
 * the class adds no behaviour beyond that requirement.
 */
using Assets.Scripts.UI;
using UnityEngine;

[RequireComponent(typeof (PhotonView))]
public class NetworkItemDrop : Photon.MonoBehaviour
{
  private Animator anim;
  private Vector3 latestCorrectPos;
  private Vector3 onUpdatePos;
  private Quaternion latestCorrectRot;
  private Quaternion onUpdateRot;
  private float fraction;
  private PlayerHealthManager health;

  private void Start()
  {
  }

  private void Awake()
  {
  }

  private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
  {
  }

  private void Update()
  {
  }
}
