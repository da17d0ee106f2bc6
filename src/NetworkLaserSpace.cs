/*
 * Moves a networked laser along its local up axis and keeps remote copies in step with the owner's
 * position. It removes the laser after lifetime seconds through an RPC that only the owner acts
 * on.
 */
using System.Collections;
using UnityEngine;

public class NetworkLaserSpace : Photon.MonoBehaviour
{
  private Vector3 latestCorrectPos;
  private Vector3 onUpdatePos;
  private Quaternion latestCorrectRot;
  private Quaternion onUpdateRot;
  private float fraction;
  public float lifetime = 2f;
  public float speed = 5f;
  public int damage = 1;
  private Animator anim;
  private SpriteRenderer sprite;
  private EnemyHealthManager health;

  private void Start()
  {
    this.StartCoroutine("DelLaser");
    this.sprite = this.GetComponentInChildren<SpriteRenderer>();
  }

  private void Awake()
  {
    // Seeding both positions keeps a remote copy from interpolating out of the origin before its
    // first update arrives.
    this.latestCorrectPos = this.transform.position;
    this.onUpdatePos = this.transform.position;
  }

  private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
  {
    if (stream.isWriting)
    {
      stream.SendNext(this.transform.position);
    }
    else
    {
      // The received target is stored, and interpolation restarts from the current local position.
      this.latestCorrectPos = (Vector3) stream.ReceiveNext();
      this.onUpdatePos = this.transform.localPosition;
      this.fraction = 0.0f;
    }
  }

  private void Update()
  {
    this.transform.Translate(Vector3.up * Time.deltaTime * this.speed);
    // The owner moves only by Translate. On remote copies the lerp below overrides that movement.
    if (this.photonView.isMine)
      return;
    // The fraction grows by 9 per second, so it reaches 1 after about 0.11 s. Vector3.Lerp clamps
    // anything beyond 1 to the target.
    this.fraction = this.fraction + Time.deltaTime * 9f;
    this.transform.localPosition = this.latestCorrectPos;
    this.transform.localPosition = Vector3.Lerp(this.onUpdatePos, this.latestCorrectPos, this.fraction);
    Debug.Log(this.onUpdatePos);
    Debug.Log(this.latestCorrectPos);
  }

  [PunRPC]
  public void DelLaser2()
  {
    // Every client receives the RPC, but only the owner calls PhotonNetwork.Destroy, which removes
    // the object on all clients.
    if (!this.photonView.isMine)
      return;
    PhotonNetwork.Destroy(this.gameObject);
  }

  private IEnumerator DelLaser()
  {
    yield return new WaitForSeconds(this.lifetime);
    // Each copy runs its own timer and sends this RPC after lifetime seconds.
    this.photonView.RPC("DelLaser2", PhotonTargets.All);
  }
}
