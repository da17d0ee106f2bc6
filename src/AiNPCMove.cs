/*
 * Moves an NPC on its owning client in a walk-then-wait cycle: it walks straight up, right, down
 * or left for walkTime, then stands for waitTime before choosing again, and stops early when it
 * passes the walk zone's edge in its direction of travel. Animator floats for current and last
 * direction are set every walking frame, so the animation keeps facing the last heading while the
 * NPC stands still.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.UI;

public class AiNPCMove : Photon.MonoBehaviour
{
    public int distanceNatsaloAtack = 5;
    public int distanceExitAtack = 20;
    public float speed = 1.5f;

    private Animator anim;

    public Collider2D walkZone;
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;
    private bool hasWalkZone;

    private Rigidbody2D myRigidbody;
    public float moveSpeed;

    public bool isWalking;

    public float walkTime;
    private float walkCounter;

    public float waitTime;
    private float waitCounter;

    private int WalkDirection;

    /// <summary>
    /// Not set here, so the serialized value applies; while false the NPC is held still.
    /// </summary>
    public bool canMove;

    private Vector2 moveDirection;

    public float waitToReLoad;
    private bool reloading;
    private GameObject thePlayer;

    public bool isControllable;

    private SpriteRenderer sprite;

    void Start()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        myRigidbody = GetComponent<Rigidbody2D>();

        // ChooseDirection starts a walk immediately, so the first pause comes after walkTime.
        waitCounter = waitTime;
        walkCounter = walkTime;

        ChooseDirection();

        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (photonView.isMine)
        {
            // Returning early also stops the walk and wait timers, so the cycle resumes where it
            // left off.
            if (!canMove)
            {
                myRigidbody.velocity = Vector2.zero;
                return;
            }

            if (isWalking)
            {
                anim.SetBool("PlayerMoving", true);

                walkCounter -= Time.deltaTime;

                // Heading 0 is up, 1 right, 2 down, 3 left; each case tests only the edge it
                // faces. A heading that still points outward ends on the same frame and leads to
                // another wait.
                switch (WalkDirection)
                {
                    case 0:
                    myRigidbody.velocity = new Vector2(0f, moveSpeed);
                    anim.SetFloat("MoveX", 0);
                    anim.SetFloat("MoveY", 1);
                    anim.SetFloat("LastMoveY", 1);
                    anim.SetFloat("LastMoveX", 0);
                    if (hasWalkZone)
                    {
                        if (transform.position.y > maxWalkPoint.y)
                        {
                            isWalking = false;
                            waitCounter = waitTime;
                        }
                    }

                    break;

                    case 1:
                    anim.SetFloat("MoveY", 0f);
                    anim.SetFloat("MoveX", 1);
                    anim.SetFloat("LastMoveY", 0f);
                    anim.SetFloat("LastMoveX", 1);
                    myRigidbody.velocity = new Vector2(moveSpeed, 0f);

                    if (hasWalkZone)
                    {
                        if (transform.position.x > maxWalkPoint.x)
                        {
                            isWalking = false;
                            waitCounter = waitTime;
                        }
                    }

                    break;

                    case 2:

                    myRigidbody.velocity = new Vector2(0f, -moveSpeed);
                    anim.SetFloat("MoveX", 0);
                    anim.SetFloat("MoveY", -1);
                    anim.SetFloat("LastMoveY", -1);
                    anim.SetFloat("LastMoveX", 0);
                    if (hasWalkZone)
                    {
                        if (transform.position.y < minWalkPoint.y)
                        {
                            isWalking = false;
                            waitCounter = waitTime;
                        }
                    }

                    break;

                    case 3:


                    myRigidbody.velocity = new Vector2(-moveSpeed, 0f);
                    anim.SetFloat("MoveY", 0f);
                    anim.SetFloat("MoveX", -1);
                    anim.SetFloat("LastMoveY", 0f);
                    anim.SetFloat("LastMoveX", -1);
                    if (hasWalkZone)
                    {
                        if (transform.position.x < minWalkPoint.x)
                        {
                            isWalking = false;
                            waitCounter = waitTime;
                        }
                    }

                    break;
                }

                // The timer ends a walk even inside the zone, and without a zone walks end only
                // here.
                if (walkCounter < 0f)
                {
                    isWalking = false;
                    waitCounter = waitTime;
                }
            }
            else
            {
                anim.SetBool("PlayerMoving", false);

                waitCounter -= Time.deltaTime;

                myRigidbody.velocity = Vector2.zero;

                if (waitCounter < 0f)
                {
                    ChooseDirection();
                }
            }
        }
    }

    /// <summary>
    /// Picks each of the four headings with equal chance and restarts the walk timer.
    /// </summary>
    public void ChooseDirection()
    {
        WalkDirection = UnityEngine.Random.Range(0, 4);
        isWalking = true;
        walkCounter = walkTime;
    }

    /// <summary>
    /// Re-reads the current bounds of walkZone, which must be set, and turns on the edge tests in
    /// Update.
    /// </summary>
    public void BoundsUpdate()
    {
        minWalkPoint = walkZone.bounds.min;
        maxWalkPoint = walkZone.bounds.max;
        hasWalkZone = true;
    }
}
