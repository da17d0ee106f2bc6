/*
 * Drives a networked 2D enemy on its owning client. With no target, it walks in one of four
 * straight directions for walkTime, then stands for waitTime before choosing again, stopping early
 * at the walk zone's edge. Once a target is set, it chases and fights the same way as a
 * timed-attack loop: Update writes distance and the Attack flag, and the AttackPlayer coroutine
 * reads them between waits. Death is reported to whichever controller owns the walk zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.UI;

public class AiMobGood4 : Photon.MonoBehaviour
{
    public float AttackDistance = 1.5f;
    public int distanceNatsaloAtack = 5;
    public int distanceExitAtack = 20;
    public float speed = 1.5f;
    private float distance;
    public float ASPD = 2f;
    private bool Attack;
    private Animator anim;

    public Collider2D walkZone;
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
    /// Wander heading: 0 up, 1 right, 2 down, 3 left.
    /// </summary>
    private int WalkDirection;

    public bool canMove;

    private Vector2 moveDirection;
    public Transform player;

    private SpriteRenderer sprite;

    private EnemyHealthManager statsEnemy;

    public int damageToGive;

    private float ASPD_;

    private int currentDamage;

    private int randomHitLuck;
    private int hit;
    private int randomHit;

    void Start()
    {
        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        myRigidbody = GetComponent<Rigidbody2D>();

        // ChooseDirection starts the mob walking at once, so the first pause comes only after
        // walkTime.
        waitCounter = waitTime;
        walkCounter = walkTime;

        ChooseDirection();

        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }

        // Forced on at start; while cleared, the mob stands still and Update returns before the
        // chase block.
        canMove = true;

        statsEnemy = GetComponentInParent<EnemyHealthManager>();
        damageToGive = statsEnemy.Attack + statsEnemy.Strength;
    }

    // Update is called once per frame
    void Update()
    {
        if (photonView.isMine)
        {
            if (player == null)
            {
                if (Attack)
                {
                    Attack = false;
                    StopCoroutine("AttackPlayer");
                }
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
                        myRigidbody.velocity = new Vector2(0f, moveSpeed);

                        // Each case tests only the edge it is heading toward. If a new heading
                        // still points outward, this same-frame test ends the walk again and the
                        // mob waits another waitTime at the edge.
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

                        // Facing during wander is set locally, not through the Flip RPC.
                        sprite.flipX = true;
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
                        myRigidbody.velocity = new Vector2(-moveSpeed, 0f);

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

                    // The timer ends a walk even inside the zone, and a mob with no zone walks
                    // until this timer expires.
                    if (walkCounter < 0f)
                    {
                        isWalking = false;
                        waitCounter = waitTime;
                    }
                }
                else
                {
                    anim.SetBool("Walk", false);

                    waitCounter -= Time.deltaTime;

                    myRigidbody.velocity = Vector2.zero;

                    if (waitCounter < 0f)
                    {
                        ChooseDirection();
                    }
                }
            }

            if (player != null)
            {
                // Chasing moves the transform directly; velocity is cleared so wander motion
                // doesn't add to it.
                myRigidbody.velocity = Vector2.zero;
                distance = Vector3.Distance(transform.position, player.position);

                // A distance exactly equal to AttackDistance passes neither test, so that frame
                // nothing happens.
                if (distance > AttackDistance)
                {
                    if (Attack == true)
                    {
                        Attack = false;
                        StopCoroutine("AttackPlayer");
                    }
                    Vector3 direction = player.position - transform.position;
                    direction.Normalize();
                    float movement = speed * Time.deltaTime;
                    transform.position = transform.position + (direction * movement);

                    moveDirection = direction;
                }
                if (distance < AttackDistance && !Attack)
                {
                    Attack = true;
                    StartCoroutine("AttackPlayer");
                }
                // Past distanceExitAtack a mob with a walk zone steps toward the zone's centre and
                // drops its target, so the next frame goes back to wandering. One without a zone
                // keeps chasing.
                if (distance > distanceExitAtack)
                {
                    anim.SetBool("Walk", false);

                    if (walkZone != null)
                    {
                        Vector3 direction = walkZone.transform.position - transform.position;
                        direction.Normalize();
                        float movement = speed * Time.deltaTime;
                        transform.position = transform.position + (direction * movement);

                        moveDirection = direction;

                        player = null;
                    }
                }

                // Sent only while chasing; receivers flip the sprite when x is positive.
                photonView.RPC("Flip", PhotonTargets.All, moveDirection.x);
            }
        }
    }

    /// <summary>
    /// Picks 0 to 3 with equal chance, resets the walk timer and turns the walk animation on.
    /// </summary>
    public void ChooseDirection()
    {
        anim.SetBool("Walk", true);
        WalkDirection = UnityEngine.Random.Range(0, 4);
        isWalking = true;
        walkCounter = walkTime;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first BoundsMob trigger touched becomes the zone, with bounds read once.
        if (walkZone == null && collision.gameObject.tag.Contains("BoundsMob"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // A target is taken only when none is held; the colliding object or a parent must carry
        // statsPlayer.
        if (collision.gameObject.name.Contains("swing big") && player == null)
        {
            player = collision.GetComponentInParent<statsPlayer>().gameObject.transform;
        }
    }

    public void KilEnemy()
    {
        if (walkZone == null)
        {
            return;
        }
        // Checks three kinds of controller in order and tells only the first one found:
        // GameControllerEarth and DungeonController are searched from the zone upward, MineSpawn
        // only on the zone itself.
        if (walkZone.GetComponentInParent<GameControllerEarth>() != null)
        {
            walkZone.GetComponentInParent<GameControllerEarth>().KilledEnemy();
        }
        else if (walkZone.GetComponentInParent<DungeonController>() != null)
        {
            walkZone.GetComponentInParent<DungeonController>().KilledEnemy();
        }
        else if (walkZone.GetComponent<MineSpawn>() != null)
        {
            walkZone.GetComponent<MineSpawn>().KilledEnemy();
        }
    }

    /// <summary>
    /// Each pass waits ASPD, stops if Update has measured the target out of range, then rolls 0–99.
    /// A swing takes ASPD + 1 + ASPD seconds, so ASPD 2 means one swing every 5 seconds.
    /// </summary>
    private IEnumerator AttackPlayer()
    {

        var Player = player.gameObject.GetComponent<statsPlayer>();

        if (Player)
        {

            while (Attack)
            {
                yield return new WaitForSeconds(ASPD);

                if (distance >= AttackDistance)
                {
                    Attack = false;
                    break;
                }

                randomHitLuck = UnityEngine.Random.Range(0, 100);

                // A roll at or below Luck is a critical hit: Luck 5 crits on 6 rolls in 100.
                if (statsEnemy.Luck >= randomHitLuck)
                {

                    photonView.RPC("animAttack", PhotonTargets.All);

                    // The range is checked again after this wait, so a target that steps away
                    // takes no damage.
                    yield return new WaitForSeconds(1f);

                    if (distance >= AttackDistance)
                    {
                        break;
                    }

                    var target = player.gameObject.GetComponent<PhotonView>();

                    if (target != null)
                    {
                        currentDamage = damageToGive;
                        // Critical damage ignores Defense.
                        target.RPC("TakeCritDamage", PhotonTargets.All, currentDamage);
                    }

                    yield return new WaitForSeconds(ASPD);

                    // Fetched again, so a target that has lost its statsPlayer ends the loop.
                    Player = player.GetComponent<statsPlayer>();

                    if (!Player)
                    {
                        Attack = false;
                        break;
                    }
                }
                else
                {

                    // Accuracy 10 against Agility 30 gives 60, which hits on rolls 0 to 60.
                    hit = 80 + statsEnemy.Accuracy - Player.Agility;
                    randomHit = UnityEngine.Random.Range(0, 100);

                    if (hit >= randomHit)
                    {

                        // Damage is at least 1: 12 against Defense 15 gives −3, raised to 1.
                        currentDamage = damageToGive - Player.Defense;
                        if (currentDamage <= 1)
                        {
                            currentDamage = 1;
                        }

                        photonView.RPC("animAttack", PhotonTargets.All);

                        yield return new WaitForSeconds(1f);
                        if (distance >= AttackDistance)
                        {
                            break;
                        }

                        var target = player.GetComponent<PhotonView>();

                        if (target != null)
                        {
                            target.RPC("TakeDamage", PhotonTargets.All, currentDamage);
                        }

                        yield return new WaitForSeconds(ASPD);

                        Player = player.GetComponent<statsPlayer>();

                        if (!Player)
                        {
                            Attack = false;
                            break;
                        }
                    }
                    else
                    {

                        // A miss still plays the swing and sends its own RPC to the target.
                        photonView.RPC("animAttack", PhotonTargets.All);

                        yield return new WaitForSeconds(1f);

                        if (distance >= AttackDistance)
                        {
                            break;
                        }

                        var target = player.gameObject.GetComponent<PhotonView>();

                        if (target != null)
                        {
                            target.RPC("TakeDamageMiss", PhotonTargets.All);
                        }

                        yield return new WaitForSeconds(ASPD);

                        Player = player.gameObject.GetComponent<statsPlayer>();

                        if (!Player)
                        {
                            Attack = false;
                            break;
                        }
                    }
                }
            }
        }
    }

    [PunRPC]
    public void animAttack()
    {
        // Broadcast so every client's copy plays the swing.
        anim.SetTrigger("Attack");
    }


    [PunRPC]
    public void Flip(float direct)
    {
        sprite.flipX = direct > 0;
    }
}
