using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class Network : Photon.MonoBehaviour
{
    private Vector3 latestCorrectPos;
    private Vector3 onUpdatePos;
    private Quaternion latestCorrectRot;
    private Quaternion onUpdateRot;
    private float fraction;
    private Animator anim;
    private SpriteRenderer sprite;
    private EnemyHealthManager health;
    private int useThisMove;


    // Use this for initialization
    void Start()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    void Awake()
    {
        health = GetComponent<EnemyHealthManager>();
        // Both ends start at the current position, so the lerp holds still until the first packet
        // arrives.
        latestCorrectPos = transform.position;  // Use this to determine the distance until we reached the destination
        onUpdatePos = transform.position;       // Save off the current position to use as a starting point for interpolation

        anim = GetComponent<Animator>();

        transform.position = latestCorrectPos;  // Force the transform position to the starting point       
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting == true)           //If we are the local player then send the current position to the remote players

        {
            // The write order must match the read order: position first, then the Walk bool.
            stream.SendNext(transform.position);
            stream.SendNext(anim.GetBool("Walk"));
        }
        else// We are the remote player    
        {
            latestCorrectPos = (Vector3)stream.ReceiveNext();

            onUpdatePos = transform.localPosition;
            // Each packet starts a new lerp from wherever the object is now, so it does not snap.
            fraction = 0;


            anim.SetBool("Walk", (bool)stream.ReceiveNext());
        }
    }

    /// <summary>
    /// Only copies this client does not own are moved. At 9 per second, fraction reaches 1 in about
    /// 0.11 s, and Lerp clamps after that.
    /// </summary>
    void Update()
    {

        if (photonView.isMine)
        {
            return;
        }

        // For smooth synchronization 
        fraction = fraction + Time.deltaTime * 9;

        //Move the remote player to it's updated position
        transform.localPosition = Vector3.Lerp(onUpdatePos, latestCorrectPos, fraction);
    }

    public void AttackF(bool Attack)
    {
        // The RPC goes to other clients only, so this call never changes the local animator.
        photonView.RPC("_Attack", PhotonTargets.Others, Attack);
        return;
    }

    [PunRPC]
    public void _Attack(bool attack)
    {
        anim.SetBool("Attack", attack);
    }

    public void WalkF(bool Walk)
    {
        photonView.RPC("_Walk", PhotonTargets.Others, Walk);
        return;
    }

    [PunRPC]
    public void _Walk(bool walk)
    {
        anim = GetComponent<Animator>();
        anim.SetBool("Walk", walk);
    }

    public void FlipF(float flip)
    {
        photonView.RPC("_Flip", PhotonTargets.Others, flip);
        return;
    }

    [PunRPC]
    public void _Flip(float flip)
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
        sprite.flipX = flip > 0;
    }

}
