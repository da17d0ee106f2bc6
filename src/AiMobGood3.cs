/*
 * Drives a networked 2D enemy on the client that owns its PhotonView. With no target, it
 * alternates random-length waits and moves inside a rectangular walk zone. Once a target is set,
 * it walks straight at it and fights. Update writes the shared distance and Attack flag each
 * frame, and the AttackPlayer coroutine reads them between its waits to decide whether to keep
 * swinging. Hit results go to the target's PhotonView as RPCs, while animAttack and Flip are
 * broadcast to every client so all copies show the same swing and facing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.UI;

public class AiMobGood3 : Photon.MonoBehaviour
{
    public float AttackDistance = 1.5f;
    public int distanceNatsaloAtack = 5;
    public int distanceExitAtack = 20;
    public float speed = 1.5f;
    private float distance;
    public float ASPD = 2f;
    /// <summary>
    /// True while AttackPlayer is meant to run; Update sets and clears it together with starting
    /// and stopping the coroutine by name.
    /// </summary>
    private bool Attack;
    private Animator anim;

    public Collider2D walkZone;
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;
    private bool hasWalkZone;
    public bool goResp;

    public float moveSpeed;
    private Rigidbody2D myRigidbody;

    private bool moving;

    public float timeBetweenMove;
    private float timeBetweenMoveCounter;

    public float timeToMove;
    private float timeToMoveCounter;

    private Vector3 moveDirection;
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

        // Each period is drawn within ±25% of its setting, so timeBetweenMove 4 gives a first wait
        // of 3 to 5 seconds.
        timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
        timeToMoveCounter = UnityEngine.Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);

        // Without a zone here, the bounds stay at (0,0) until OnTriggerEnter2D adopts one, and the
        // edge test in Update compares against those values.
        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }

        // damageToGive is recomputed from the health manager on this object or a parent, replacing
        // any value set on the public field.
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
                // Losing the target while a swing loop runs ends the loop here, so the coroutine
                // does not outlive its target.
                if (Attack)
                {
                    Attack = false;
                    StopCoroutine("AttackPlayer");
                }
                // Outside the zone the wander state is reset and Movexx steers back. While the
                // move counter is still positive, Movexx only counts it down, and the wait branch
                // below holds the mob still at the edge. Once the counter is negative, Movexx sets
                // an inward direction. The moving branch applies it, ends the move that same frame
                // and restarts the wait, so each frame spent outside re-aims inward until the mob
                // is back in the zone.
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
                        moving = false;
                        anim.SetBool("Walk", false);

                        timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
                    }
                }
                else
                {
                    timeBetweenMoveCounter -= Time.deltaTime;
                    myRigidbody.velocity = Vector2.zero;

                    if (timeBetweenMoveCounter < 0f)
                    {
                        moving = true;

                        timeToMoveCounter = UnityEngine.Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);
                        // Each axis is an independent value in [-moveSpeed, moveSpeed], so both
                        // heading and speed vary; with moveSpeed 2 a diagonal can reach about
                        // 2.83.
                        moveDirection = new Vector3(UnityEngine.Random.Range(-1f, 1f) * moveSpeed, UnityEngine.Random.Range(-1f, 1f) * moveSpeed, 0f);
                    }
                }
            }

            if (player != null)
            {
                anim.SetBool("Walk", true);

                // Chasing moves the transform directly instead of the rigidbody: speed 1.5 over a
                // 0.02 s frame gives 0.03 units per frame.
                myRigidbody.velocity = Vector2.zero;

                distance = Vector3.Distance(transform.position, player.position);

                // A distance exactly equal to AttackDistance passes neither test, so that frame
                // the mob neither moves nor starts attacking.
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
            }

            // Sent on every owner frame, whether wandering or chasing; receivers flip the sprite
            // when x is positive, so the chase heading stored above turns it toward the target.
            photonView.RPC("Flip", PhotonTargets.All, moveDirection.x);
        }
    }

    /// <summary>
    /// Handles only the first crossed edge, testing top, bottom, right and left in that order, so a
    /// mob past a corner is sent back along y first. Each call redraws the wait length and counts
    /// the move counter down. Once that counter is negative, it sets moving with an inward
    /// direction on that axis plus a random sideways part.
    /// </summary>
    public void Movexx()
    {
        if (transform.position.y >= maxWalkPoint.y)
        {
            timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(UnityEngine.Random.Range(-1f, 1f) * moveSpeed, -1f * moveSpeed, 0f);
            }
        }
        else if (transform.position.y <= minWalkPoint.y)
        {
            timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(UnityEngine.Random.Range(-1f, 1f) * moveSpeed, 1f * moveSpeed, 0f);
            }
        }
        else if (transform.position.x >= maxWalkPoint.x)
        {
            timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(-1f * moveSpeed, UnityEngine.Random.Range(1f, -1f) * moveSpeed, 0f);
            }
        }
        else if (transform.position.x <= minWalkPoint.x)
        {
            timeBetweenMoveCounter = UnityEngine.Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
            timeToMoveCounter -= Time.deltaTime;
            if (timeToMoveCounter < 0f)
            {
                moving = true;
                moveDirection = new Vector3(1f * moveSpeed, UnityEngine.Random.Range(1f, -1f) * moveSpeed, 0f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the first BoundsMob trigger touched is adopted, and its bounds are read once at
        // that moment.
        if (walkZone == null && collision.gameObject.tag.Contains("BoundsMob"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // A target is taken only when none is held; the colliding object or one of its parents
        // must carry statsPlayer.
        if (collision.gameObject.name.Contains("swing big") && player == null)
        {
            player = collision.GetComponentInParent<statsPlayer>().gameObject.transform;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag.Contains("Bounds"))
        {
            
        }
    }

    /// <summary>
    /// Reports the death to the GameControllerEarth above the walk zone. A mob with no walk zone
    /// reports nothing.
    /// </summary>
    public void KilEnemy()
    {
        if (walkZone == null)
        {
            return;
        }
        walkZone.GetComponentInParent<GameControllerEarth>().KilledEnemy();
    }

    /// <summary>
    /// The first statsPlayer lookup decides whether the loop runs at all. Each pass waits ASPD,
    /// quits if Update has measured the target out of range, then rolls 0–99. A swing pass spends
    /// ASPD + 1 + ASPD seconds, so ASPD 2 gives one swing every 5 seconds.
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

                // Luck 5 crits on rolls 0 to 5, or 6 in 100; Luck 99 or more always crits.
                if (statsEnemy.Luck >= randomHitLuck)
                {

                    photonView.RPC("animAttack", PhotonTargets.All);

                    // The swing plays first; the range check after this one-second wait lets the
                    // target step away before damage lands.
                    yield return new WaitForSeconds(1f);

                    if (distance >= AttackDistance)
                    {
                        break;
                    }

                    var target = player.gameObject.GetComponent<PhotonView>();

                    if (target != null)
                    {
                        currentDamage = damageToGive;
                        // A critical hit sends full damageToGive, without subtracting the target's
                        // Defense.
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

                    // Accuracy 10 against Agility 30 gives 60, which hits on rolls 0 to 60, or 61
                    // in 100; a result of 99 or more always hits and a negative one never does.
                    hit = 80 + statsEnemy.Accuracy - Player.Agility;
                    randomHit = UnityEngine.Random.Range(0, 100);

                    if (hit >= randomHit)
                    {

                        // Damage is at least 1: damageToGive 12 against Defense 15 gives −3,
                        // raised to 1.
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

                        // A miss still plays the swing and tells the target through its own RPC.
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
