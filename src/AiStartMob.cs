/*
 * Drives a 2D mob that wanders in random straight legs until a player Transform is assigned, then
 * chases and attacks it. With no player, Update alternates between walking for walkTime in one of
 * four directions and standing still for waitTime, and cuts a leg short when the mob crosses the
 * bounds of its walk zone collider. With a player, it zeroes physics velocity, moves the transform
 * straight toward the target, switches the attack animation and the AttackRadius collider by
 * range, and drops the player once it is farther than distanceExitAtack. The walk zone comes from
 * the inspector or from the first trigger tagged with BoundsMob, and KilEnemy reports deaths
 * through it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.UI;

public class AiStartMob : MonoBehaviour
{
    private Animator anim;

    public GameObject AttackRadius;

    [SerializeField]
    public Collider2D walkZone;
    /// <summary>
    /// Corners of the walk zone's world bounds, cached once so Update compares positions against
    /// fixed values; they are meaningful only while hasWalkZone is true.
    /// </summary>
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;
    private bool hasWalkZone;

    public bool goResp;

    private Rigidbody2D myRigidbody;

    public float moveSpeed;

    public bool isWalking;

    public float walkTime;
    private float walkCounter;

    public float waitTime;
    private float waitCounter;

    /// <summary>
    /// Leg direction picked by ChooseDirection: 0 up, 1 right, 2 down, 3 left.
    /// </summary>
    private int WalkDirection;

    public bool canMove;

    Vector2 moveDirection;

    public float waitToReLoad;
    private bool reloading;
    private GameObject thePlayer;

    public bool isControllable;

    public int distanceNatsaloAtack = 5;
    public int distanceExitAtack = 20;
    public float speed = 1.5f;
    public Transform player;
    private SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        myRigidbody = GetComponent<Rigidbody2D>();

        waitCounter = waitTime;
        walkCounter = walkTime;

        // The mob starts in the walking state, so the first leg begins at once instead of after a
        // wait.
        ChooseDirection();

        // Without a zone set in the inspector, hasWalkZone stays false until OnTriggerEnter2D
        // finds one, and until then legs end only when walkCounter runs out.
        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        canMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(player == null)
        {
            // When canMove is false the mob is held in place by zeroing velocity every frame, and
            // none of the wander logic runs.
            if (!canMove)
            {
                myRigidbody.velocity = Vector2.zero;
                return;
            }

            if (isWalking)
            {
                anim.SetBool("Walk", true);
                walkCounter -= Time.deltaTime;

                switch (WalkDirection)
                {
                    case 0:
                        myRigidbody.velocity = new Vector2(0, moveSpeed);

                        // Crossing the zone edge ends the leg early and starts a full wait; with
                        // maxWalkPoint.y at 5, a mob moving up stops once y passes 5, and the next
                        // leg is random, so it may head back inside.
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
                        // Facing is set only on horizontal legs; vertical legs keep whatever flip
                        // the last horizontal leg left.
                        sprite.flipX = true;
                        myRigidbody.velocity = new Vector2(moveSpeed, 0);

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
                        myRigidbody.velocity = new Vector2(0, -moveSpeed);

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
                        sprite.flipX = false;
                        myRigidbody.velocity = new Vector2(-moveSpeed, 0);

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



                // With walkTime 2, the leg ends on the first frame after about two seconds of
                // accumulated deltaTime.
                if (walkCounter < 0)
                {
                    isWalking = false;
                    waitCounter = waitTime;
                }
            }
            else
            {
                anim.SetBool("Walk", false);
                waitCounter -= Time.deltaTime;

                // Velocity has to be cleared here, because the walking branch only sets it and the
                // body would otherwise keep moving.
                myRigidbody.velocity = Vector2.zero;

                // ChooseDirection sets isWalking and refills walkCounter, so the next frame takes
                // the walking branch.
                if (waitCounter < 0)
                {
                    ChooseDirection();
                }
            }
        }          
        

        if(player != null)
        {
            // In chase mode physics velocity stays zero, and movement is done by writing
            // transform.position directly.
            myRigidbody.velocity = Vector2.zero;

            // Chase and attack share the 1.5 threshold: at 3 units the mob steps toward the
            // player, at 1 unit it stands and attacks, and at exactly 1.5 it both steps and
            // attacks.
            var distance = Vector3.Distance(transform.position, player.position);
            if (distance >= 1.5)
            {
                Vector3 dirToPlayer = player.position - transform.position;
                dirToPlayer.Normalize();

                float movement = speed * Time.deltaTime;

                // The step is speed units per second along the unit direction: speed 1.5 with a
                // 0.02 s frame moves it 0.03 units.
                transform.position = transform.position + dirToPlayer * movement;

                moveDirection = dirToPlayer;
            }

            if (distance <= 1.5)
            {
                anim.SetBool("Attack", true);
                AttackRadius.GetComponent<Collider2D>().enabled = true;
            }
            else
            {
                anim.SetBool("Attack", false);
                AttackRadius.GetComponent<Collider2D>().enabled = false;
            }
            // Beyond distanceExitAtack (20 by default), the mob stops attacking and, if it has a
            // zone, steps toward the walk zone object's position and forgets the player.
            if (distance > distanceExitAtack)
            {
                anim.SetBool("Walk", false);
                if (walkZone != null)
                {
                    Vector3 dirToZone = walkZone.transform.position - transform.position;
                    dirToZone.Normalize();

                    float movement = speed * Time.deltaTime;

                    transform.position = transform.position + dirToZone * movement;

                    moveDirection = dirToZone;

                    player = null;
                }

                AttackRadius.GetComponent<Collider2D>().enabled = false;
            }
            // Faces right when the last step had a positive x part; moveDirection keeps its old
            // value on frames with no step.
            sprite.flipX = moveDirection.x > 0;
        }       
    }

    /// <summary>
    /// Refills walkCounter, so every leg gets the full walkTime.
    /// </summary>
    public void ChooseDirection()
    {
        anim.SetBool("Walk", true);
        WalkDirection = Random.Range(0, 4);
        isWalking = true;
        walkCounter = walkTime;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first zone is taken; once walkZone is set, later BoundsMob triggers are
        // ignored, and Contains matches any tag that includes BoundsMob.
        if (walkZone == null && collision.gameObject.tag.Contains("BoundsMob"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
    }

    public void KilEnemy()
    {
        // Reports the kill to the GameControllerEarth above the walk zone. A mob with no walk zone
        // reports nothing.
        if (walkZone == null)
        {
            return;
        }
        walkZone.GetComponentInParent<GameControllerEarth>().KilledEnemy();

    }
}
