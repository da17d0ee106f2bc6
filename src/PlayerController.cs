using CnControls;
using UnityEngine;

/// <summary>
/// Walks the local player by the joystick and sets the walk values NetworkPlayer sends. Attack, the
/// attack button's handler, sets "Attack" and shows the "swing big" weapon child for attackTime seconds;
/// the swing is out only while "Attack" is set, on the owner and on the copies that get it from
/// NetworkPlayer.
/// </summary>
public class PlayerController : Photon.MonoBehaviour
{
    public GameObject Camera;
    public BoxCollider2D Bounds;
    public bool canMove = true;
    public string startPoint;
    public float moveSpeed;
    public float attackTime;

    private Animator anim;
    private Rigidbody2D myRigidbody;
    private GameObject swing;
    private bool attacking;
    private float attackTimeCounter;

    void Start()
    {
        anim = GetComponent<Animator>();
        myRigidbody = GetComponent<Rigidbody2D>();
        swing = transform.Find("swing big").gameObject;
    }

    void Update()
    {
        if (!photonView.isMine)
            return;

        if (attacking)
        {
            attackTimeCounter -= Time.deltaTime;
            if (attackTimeCounter <= 0)
            {
                attacking = false;
                anim.SetBool("Attack", false);
            }
        }

        // Warp holds the player still while the screen fades.
        if (!canMove)
        {
            myRigidbody.velocity = Vector2.zero;
            anim.SetBool("PlayerMoving", false);
            return;
        }

        float moveX = CnInputManager.GetAxisRaw("Horizontal");
        float moveY = CnInputManager.GetAxisRaw("Vertical");
        bool moving = moveX != 0 || moveY != 0;
        myRigidbody.velocity = new Vector2(moveX, moveY) * moveSpeed;

        anim.SetFloat("MoveX", moveX);
        anim.SetFloat("MoveY", moveY);
        anim.SetBool("PlayerMoving", moving);
        // The last direction stays set after the stick is let go, so the player keeps facing it.
        if (moving)
        {
            anim.SetFloat("LastMoveX", moveX);
            anim.SetFloat("LastMoveY", moveY);
        }
    }

    public void Attack()
    {
        attacking = true;
        attackTimeCounter = attackTime;
        anim.SetBool("Attack", true);
        swing.SetActive(true);
    }

    // The attack animation's part: the swing is out only while "Attack" is set, whatever
    // NetworkInitialization showed.
    void LateUpdate()
    {
        swing.SetActive(anim.GetBool("Attack"));
    }
}
