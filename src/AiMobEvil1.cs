/*
 * Drives a networked 2D enemy that wanders inside a rectangular zone until a player's swing
 * touches it, and then chases and hits that player. Each frame, Update either runs the wander
 * timers or takes a chase step. It also writes the measured distance and the Attack flag, which
 * the AttackPlayer coroutine rereads after every wait. Hits, crits and misses are sent as Photon
 * RPCs to the player's PhotonView, while the swing animation and sprite flip are broadcast to
 * every client. Start caches the Animator, sprite, Rigidbody2D and parent EnemyHealthManager that
 * Update and the attack rolls rely on.
 */
using Assets.Scripts.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AiMobEvil1 : Photon.MonoBehaviour
{

    /// <summary>
    /// Last distance to the target, written by Update each chasing frame; AttackPlayer reads this
    /// field after every wait, so it always sees the current range.
    /// </summary>
    [SerializeField]
    private float distance;
    /// <summary>
    /// True while the AttackPlayer coroutine is meant to run. Update sets it before StartCoroutine
    /// and clears it before StopCoroutine, so at most one attack loop is started per engagement.
    /// </summary>
    bool Attack;
    /// <summary>
    /// Seconds waited before each attack roll and again after each result is sent. With ASPD 1 and
    /// the fixed one-second windup, damage lands every three seconds.
    /// </summary>
    public float ASPD = 1f;
    public float AttackDistance = 1.5f;
    /// <summary>
    /// Chase is dropped beyond this range; the int is compared against the float distance.
    /// </summary>
    public int distanceExitAtack = 20;
    public float speed = 1.5f;
    private Animator anim;
    public Collider2D walkZone;

    /// <summary>
    /// Corners of walkZone's world bounds, cached when the zone is set; they stay at zero until
    /// then.
    /// </summary>
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;

    private bool hasWalkZone;

    public float moveSpeed;

    private Rigidbody2D myRigidbody;

    private bool moving;

    /// <summary>
    /// Base idle time; each draw is 75–125% of it, e.g. 2 gives 1.5 to 2.5 seconds.
    /// </summary>
    public float timeBetweenMove;
    private float timeBetweenMoveCounter;
    public float timeToMove;
    private float timeToMoveCounter;
    /// <summary>
    /// Wander velocity, or the normalized chase direction; its x sign feeds the Flip RPC every
    /// frame.
    /// </summary>
    private Vector3 moveDirection;

    /// <summary>
    /// Current target; null means wander, and it is set when a player's swing enters the trigger.
    /// </summary>
    public Transform player;
    private SpriteRenderer sprite;
    private EnemyHealthManager statsEnemy;
    /// <summary>
    /// Overwritten in Start with Attack + Strength from the EnemyHealthManager.
    /// </summary>
    public int damageToGive;
    private float ASPD_;
    private int currentDamage;
    private int randomHitLuck;
    private int hit;
    private int randomHit;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();

        myRigidbody = GetComponent<Rigidbody2D>();

        // Randomized start counters, so enemies spawned together don't step in lockstep.
        timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
        timeToMoveCounter = Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);

        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // Searches this object and its parents; its stats are read on the next line, so an
        // EnemyHealthManager must exist.
        statsEnemy = GetComponentInParent<EnemyHealthManager>();
        damageToGive = statsEnemy.Attack + statsEnemy.Strength;
    }

    void Update()
    {
        if (player == null)
        {
            if (Attack)
            {
                Attack = false;
                StopCoroutine("AttackPlayer");
            }
            // Outside the zone rectangle, the walk is paused and Movexx may pick a direction back
            // inside. If Movexx sets moving, the branch below applies that direction on this same
            // frame.
            if (transform.position.y > maxWalkPoint.y || transform.position.x > maxWalkPoint.x || transform.position.y < minWalkPoint.y || transform.position.x < minWalkPoint.x)
            {
                moving = false;
                Movexx();
            }

            if (moving)
            {
                anim.SetBool("Walk", true);

                timeToMoveCounter -= Time.deltaTime;

                myRigidbody.velocity = moveDirection;
                if (timeToMoveCounter < 0f)
                {
                    anim.SetBool("Walk", false);
                    moving = false;
                    // Each finished walk draws a fresh idle time.
                    timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
                }
            }
            else
            {
                timeBetweenMoveCounter -= Time.deltaTime;

                myRigidbody.velocity = Vector2.zero;

                if (timeBetweenMoveCounter < 0f)
                {
                    moving = true;

                    timeToMoveCounter = Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);

                    // The axes are drawn independently, so diagonal speed can reach about 1.41 ×
                    // moveSpeed.
                    moveDirection = new Vector3(Random.Range(-1f, 1f) * moveSpeed, Random.Range(-1f, 1f) * moveSpeed, 0f);

                }
            }
        }

        if (player != null)
        {
            anim.SetBool("Walk", true);
            // Velocity is zeroed because the chase moves the transform directly, not through the
            // rigidbody.
            myRigidbody.velocity = Vector2.zero;
            if (player == null)
            {
                player = GameObject.Find("Player").GetComponent<Collider2D>().transform;
            }


            distance = Vector3.Distance(transform.position, player.position);

            // At exactly AttackDistance, both this chase step and the attack start below run on
            // the same frame.
            if (distance >= AttackDistance)
            {
                if (Attack)
                {
                    Attack = false;

                    StopCoroutine("AttackPlayer");
                }

                Vector3 direction = player.position - transform.position;
                direction.Normalize();

                // speed is in units per second: at 1.5 and 60 frames per second, each frame moves
                // 0.025 units.
                float distanceLeft = speed * Time.deltaTime;
                transform.position += direction * distanceLeft;
                moveDirection = direction;
            }

            if (distance <= AttackDistance && !Attack)
            {
                Attack = true;
                StartCoroutine("AttackPlayer");
            }

            // This runs after the chase step, so a frame beyond the exit range moves toward the
            // player first and then toward the zone. Only with a walkZone set does it step back
            // and clear the target; without one the enemy keeps chasing.
            if (distance > distanceExitAtack)
            {
                anim.SetBool("Walk", false);
                if (walkZone != null)
                {
                    Vector3 direction = walkZone.transform.position - transform.position;

                    direction.Normalize();

                    float distanceLeft = speed * Time.deltaTime;
                    transform.position += direction * distanceLeft;
                    moveDirection = direction;
                    player = null;
                }
            }
        }
        // Sent every frame from every client running this Update, so all sprites face the current
        // move direction.
        photonView.RPC("Flip", PhotonTargets.All, moveDirection.x);
    }

    /// <summary>
    /// Checks the top edge first, then bottom, right and left, so at a corner the vertical edge
    /// wins. While outside, it keeps resetting the idle timer and counts timeToMoveCounter down.
    /// Once that runs out, it sets a direction back across the broken edge: above the top, for
    /// example, x is random and y is -moveSpeed.
    /// </summary>
    public void Movexx()
    {
        if (transform.position.y >= maxWalkPoint.y)
        {
            timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);

            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(Random.Range(-1f, 1f) * moveSpeed, -1f * moveSpeed, 0f);
            }
        }
        else if (transform.position.y <= minWalkPoint.y)
        {
            timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);

            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(Random.Range(-1f, 1f) * moveSpeed, 1f * moveSpeed, 0f);
            }
        }
        else if (transform.position.x >= maxWalkPoint.x)
        {
            timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);

            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(-1f * moveSpeed, Random.Range(1f, -1f) * moveSpeed, 0f);
            }
        }
        else if (transform.position.x <= minWalkPoint.x)
        {
            timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);

            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(1f * moveSpeed, Random.Range(1f, -1f) * moveSpeed, 0f);

            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Adopts the first trigger whose tag contains "Bounds", only if no zone was assigned, and
        // caches its bounds.
        if (walkZone == null && collision.gameObject.tag.Contains("Bounds"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // A collider whose name contains "swing big" counts as a player attack. The target is the
        // statsPlayer object above it, and swings that arrive while a target is already set are
        // ignored.
        if (collision.gameObject.name.Contains("swing big") && player == null)
        {
            player = collision.GetComponentInParent<Assets.Scripts.UI.statsPlayer>().gameObject.transform;
        }

    }



    /// <summary>
    /// The kill is reported to the first controller found above walkZone, GameControllerEarth
    /// first. Nothing is reported if neither exists or there is no walkZone.
    /// </summary>
    public void KilEnemy()
    {
        if (walkZone == null)
        {
            return;
        }
        if (walkZone.GetComponentInParent<GameControllerEarth>() != null)
        {
            walkZone.GetComponentInParent<GameControllerEarth>().KilledEnemy();
        }
        else if (walkZone.GetComponentInParent<DungeonController>() != null)
        {
            walkZone.GetComponentInParent<DungeonController>().KilledEnemy();
        }
    }

    /// <summary>
    /// Broadcast by AttackPlayer, so every client plays the swing.
    /// </summary>
    [PunRPC]
    
    public void animAttack()
    {
        anim.SetTrigger("Attack");
    }

    [PunRPC]
    
    public void Flip(float direct)
    {
        // Faces right (flipX true) when x is positive; zero or negative faces left.
        sprite.flipX = direct > 0;
    }

    /// <summary>
    /// Each cycle waits ASPD, then rolls for a crit against Luck or else rolls to hit. It plays the
    /// swing, waits one second, rechecks range, sends the result RPC, waits ASPD again, and
    /// confirms the target still has statsPlayer. Leaving range after a wait ends the loop, and
    /// Update also stops it by name.
    /// </summary>
    IEnumerator AttackPlayer()
    {
        // Without statsPlayer the coroutine ends at once while Attack stays true, so Update won't
        // restart it until the target leaves range.
        statsPlayer Player = player.gameObject.GetComponent<Assets.Scripts.UI.statsPlayer>();

        if (Player)
        {
            while (Attack)
            {
                yield return new WaitForSeconds(ASPD);
                if (distance >= AttackDistance)
                    break;
                {
                    // Random.Range(0, 100) returns 0–99, so Luck 5 crits on 6 of 100 rolls and
                    // Luck 0 still crits on 1.
                    randomHitLuck = Random.Range(0, 100);
                    if (statsEnemy.Luck >= randomHitLuck)
                    {
                        photonView.RPC("animAttack", PhotonTargets.All);
                        yield return new WaitForSeconds(1);
                        if (distance >= AttackDistance)
                            break;
                        PhotonView target = player.gameObject.GetComponent<PhotonView>();

                        if (target != null)
                        {
                            // A crit sends the full damageToGive, ignoring Defense.
                            currentDamage = damageToGive;
                            target.RPC("TakeCritDamage", PhotonTargets.All,currentDamage);
                        }
                        yield return new WaitForSeconds(ASPD);
                        Player = player.GetComponent<Assets.Scripts.UI.statsPlayer>();
                        if (!Player)
                        {
                            Attack = false;
                            break;
                        }
                    }
                    else
                    {
                        // Hit chance in percent: Accuracy 10 against Agility 30 gives 60, which
                        // hits on rolls 0–60, 61 of 100. A value of 99 or more always hits, and a
                        // negative one never does.
                        hit = 80 + statsEnemy.Accuracy - Player.Agility;
                        randomHit = Random.Range(0, 100);
                        if (hit >= randomHit)
                            {
                               // Defense is subtracted and the result floored at 1, e.g. 12 − 15
                               // gives 1.
                               currentDamage = damageToGive - Player.Defense;
                               if (currentDamage <= 1)
                               {
                                 currentDamage = 1;
                               }

                            photonView.RPC("animAttack", PhotonTargets.All);
                            yield return new WaitForSeconds(1);
                            if (distance >= AttackDistance)
                                break;
                        PhotonView target = player.GetComponent<PhotonView>();
                        if (target != null)
                        {
                            target.RPC("TakeDamage", PhotonTargets.All,currentDamage);
                        }
                        yield return new WaitForSeconds(ASPD);
                            Player = player.GetComponent<Assets.Scripts.UI.statsPlayer>();
                            if (!Player)
                            {
                                Attack = false;
                                break;
                            }
                        
                    }                    
                    else
                    {
                        // A miss still plays the swing and sends TakeDamageMiss with no amount.
                        photonView.RPC("animAttack", PhotonTargets.All);
                        yield return new WaitForSeconds(1);
                        if (distance >= AttackDistance)
                        break;
                        PhotonView target = player.gameObject.GetComponent<PhotonView>();
                        if (target != null)
                        {
                            target.RPC("TakeDamageMiss", PhotonTargets.All);
                        }
                        yield return new WaitForSeconds(ASPD);
                        Player = player.GetComponent<Assets.Scripts.UI.statsPlayer>();
                        if (!Player)
                        {
                            Attack = false;
                            break;
                        }
                    }
                }
                    continue;
                }
            }
        }
    }


}
