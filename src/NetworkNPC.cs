using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class NetworkNPC : Photon.MonoBehaviour
{
    public Transform Resp1;
    public Vector2 Resp ;
    private Vector3 latestCorrectPos;
    private Vector3 onUpdatePos;
    private float fraction;
    private Animator anim;
    private SpriteRenderer sprite;


    // Use this for initialization
    void Start()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
        GetComponent<AiNPCMove>().BoundsUpdate();
    }

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// The five animator values are read in the same order they are written. Any change must be
    /// made on both sides, or the casts read the wrong value.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting == true)           //If we are the local player then send the current position and animation state to the remote players
        {
            stream.SendNext(transform.position);
            stream.SendNext(anim.GetFloat("MoveX"));
            stream.SendNext(anim.GetFloat("MoveY"));
            stream.SendNext(anim.GetBool("PlayerMoving"));
            stream.SendNext(anim.GetFloat("LastMoveX"));
            stream.SendNext(anim.GetFloat("LastMoveY"));
        }
        else// We are the remote player
        {
            latestCorrectPos = (Vector3)stream.ReceiveNext();

            // The lerp restarts from the current position, so a late packet moves the NPC smoothly
            // instead of jumping.
            onUpdatePos = transform.localPosition;
            fraction = 0;


            anim.SetFloat("MoveX", (float)stream.ReceiveNext());
            anim.SetFloat("MoveY", (float)stream.ReceiveNext());
            anim.SetBool("PlayerMoving", (bool)stream.ReceiveNext());
            anim.SetFloat("LastMoveX", (float)stream.ReceiveNext());
            anim.SetFloat("LastMoveY", (float)stream.ReceiveNext());
        }
    }

    /// <summary>
    /// The owner drives its own movement. Remote copies advance fraction by 9 per second and reach
    /// the received position in about 0.11 s, then hold there.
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
}
