/*
 * Drives a networked 2D enemy that, on the client owning its PhotonView, wanders in one of four
 * compass directions inside a zone. When a player's swing touches it, it chases and hits that
 * player. While idle, Update alternates walk and wait timers. While chasing, it writes the
 * measured distance and the Attack flag, which the AttackPlayer coroutine rereads after every
 * wait. Attack results go as RPCs to the player's PhotonView, and the swing animation and
 * chase-time sprite flip are broadcast to all clients. Start caches the components and the parent
 * EnemyHealthManager whose stats feed damage and hit rolls.
 */
using Assets.Scripts.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AiMobEvil2 : Photon.MonoBehaviour
{

    /// <summary>
    /// Last distance to the target, written by Update while chasing; AttackPlayer rereads it after
    /// each wait to decide whether to stop.
    /// </summary>
    [SerializeField]
    private float distance;
    /// <summary>
    /// True while AttackPlayer should run. It is set before the coroutine starts and cleared before
    /// it is stopped by name, so one loop is started per engagement.
    /// </summary>
    bool Attack;
    public float ASPD = 1f;
    /// <summary>
    /// Windup between the swing RPC and the damage RPC. With ASPD 1 and 0.4 here, damage lands
    /// every 2.4 seconds.
    /// </summary>
    public float ASPDdoAtaki = 0.4f;
    public float AttackDistance = 1.5f;
    public int distanceNatsaloAtack = 5;
    /// <summary>
    /// Beyond this range the chase is dropped; the int is compared against the float distance.
    /// </summary>
    public int distanceExitAtack = 20;
    public float speed = 1.5f;
    private Animator anim;
    /// <summary>
    /// When false, the idle enemy stands still; this doesn't stop chasing once a target is set.
    /// </summary>
    public bool canMove;

    //по определяющейся траектории
    public float moveSpeed;
    /// <summary>
    /// True during a walk leg and false during the wait between legs.
    /// </summary>
    public bool isWalking;
    /// <summary>
    /// Fixed length of each walk leg in seconds; unlike the Movexx timers, it is not randomized.
    /// </summary>
    public float walkTime;
    private float walkCounter;
    public float waitTime;
    private float waitCounter;
    /// <summary>
    /// Chosen by ChooseDirection as 0–3; it selects the branch of the switch in Update.
    /// </summary>
    private int WalkDirection;

    //по навигационному полю
    public Collider2D walkZone;

    /// <summary>
    /// Corners of walkZone's world bounds; they are zero until a zone is set.
    /// </summary>
    private Vector2 minWalkPoint;
    private Vector2 maxWalkPoint;

    private bool hasWalkZone;

    private Rigidbody2D myRigidbody;

    private bool moving;

    public float timeBetweenMove;
    private float timeBetweenMoveCounter;
    public float timeToMove;
    private float timeToMoveCounter;
    private Vector3 moveDirection;

  
    //Перезарядка
    public float waitToReLoad;
    private bool reloading;
    private GameObject thePlayer;
    /// <summary>
    /// Current target; null means wander, and it is set by a player's swing entering the trigger.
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
    public GameObject damageNumber;
    private PlayerStats thePS;
    private int randomHitLuck;
    private int hit;
    private int randomHit;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();

        myRigidbody = GetComponent<Rigidbody2D>();

        timeBetweenMoveCounter = Random.Range(timeBetweenMove * 0.75f, timeBetweenMove * 1.25f);
        timeToMoveCounter = Random.Range(timeToMove * 0.75f, timeToMove * 1.25f);

        if (walkZone != null)
        {
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // Searches this object and its parents; it must exist, since its stats are read on the
        // next line.
        statsEnemy = GetComponentInParent<EnemyHealthManager>();
        damageToGive = statsEnemy.Attack + statsEnemy.Strength;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the owning client runs the AI. Other clients change only through the Flip and
        // animAttack RPCs.
        if (photonView.isMine)
        {

            if (player == null)
            { //Если игрок не найден, то слоняется по карте
                // Losing the target ends any attack loop before wandering resumes.
                if (Attack)
                {
                    Attack = false;
                    StopCoroutine("AttackPlayer");
                }
                // Returning here skips the rest of Update, which is fine because the chase block
                // needs a target.
                if (!canMove)
                {
                    myRigidbody.velocity = Vector2.zero;
                    return;
                }

                if (isWalking)
                {
                    anim.SetBool("Walk", true);
                    walkCounter -= Time.deltaTime;

                    // Each leg moves along one axis at moveSpeed, and east and west also set flipX
                    // locally. When a zone is known, a leg ends early once it passes the edge it
                    // is heading toward.
                    switch (WalkDirection)
                    {
                        case 0: //Север
                            myRigidbody.velocity = new Vector2(0, moveSpeed);
                            if (hasWalkZone)
                            {
                                if (transform.position.y > maxWalkPoint.y)
                                {
                                    isWalking = false;
                                    waitCounter = waitTime;
                                }
                            }
                            break;
                        case 1: //Восток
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
                        case 2: //Юг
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
                        case 3: //Запад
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
                    // The leg timer also ends a walk, so with walkTime 1 a leg lasts about one
                    // second.
                    if (walkCounter < 0)
                    {
                        isWalking = false;
                        waitCounter = waitTime;
                    }
                }
                else
                {
                    anim.SetBool("Walk", false);
                    // waitCounter starts at 0, so the first idle frame already goes negative and
                    // picks a direction at once.
                    waitCounter -= Time.deltaTime;
                    myRigidbody.velocity = Vector2.zero;
                    if (waitCounter < 0)
                    {
                        ChooseDirection();

                    }

                }
            }
            if (player != null)
            {

                anim.SetBool("Walk", true);
                // Velocity is zeroed because the chase moves the transform directly instead of
                // through the rigidbody.
                myRigidbody.velocity = Vector2.zero;
                if (player == null)
                {
                    player = GameObject.Find("Player").GetComponent<Collider2D>().transform;
                }


                distance = Vector3.Distance(transform.position, player.position);

                // At exactly AttackDistance, the chase step and the attack start below both run
                // this frame.
                if (distance >= AttackDistance)
                {
                    if (Attack)
                    {
                        Attack = false;

                        StopCoroutine("AttackPlayer");
                    }

                    Vector3 direction = player.position - transform.position;
                    direction.Normalize();

                    // At speed 1.5 and 60 frames per second, each frame moves 0.025 units.
                    float distanceLeft = speed * Time.deltaTime;

                    transform.position += direction * distanceLeft;
                    moveDirection = direction;
                }
                if (distance <= AttackDistance && !Attack)
                {
                    Attack = true;
                    StartCoroutine("AttackPlayer");
                }

                // This runs after the chase step, so on such a frame the enemy moves toward the
                // player and then toward walkZone's transform position. Without a walkZone, the
                // target is kept and the chase goes on.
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

                // Sent only while chasing; the wander flips the sprite locally for east and west
                // only.
                photonView.RPC("Flip", PhotonTargets.All, moveDirection.x);
            }
        }
    }

    /// <summary>
    /// Integer Random.Range excludes 4, so each direction 0–3 is equally likely. The leg timer
    /// restarts at the full walkTime.
    /// </summary>
    public void ChooseDirection()
    {
        anim.SetBool("Walk", true);
        WalkDirection = Random.Range(0, 4);
        isWalking = true;
        walkCounter = walkTime;
    }

    /// <summary>
    /// Steers back across the passed zone edge. It checks top, bottom, right and left in that order
    /// and resets the idle timer each call. Once timeToMoveCounter runs out, it sets moving and a
    /// moveDirection pointing inside, e.g. below the bottom gives a random x and y = +moveSpeed.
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
        // Adopts the first trigger whose tag contains "BoundsMob", only if no zone is set, and
        // caches its bounds.
        if (walkZone == null && collision.gameObject.tag.Contains("BoundsMob"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
            minWalkPoint = walkZone.bounds.min;
            maxWalkPoint = walkZone.bounds.max;
            hasWalkZone = true;
        }
        // A collider named with "swing big" sets the target to the statsPlayer object above it;
        // later swings are ignored while a target exists.
        if (collision.gameObject.name.Contains("swing big") && player == null)
        {
            player = collision.GetComponentInParent<Assets.Scripts.UI.statsPlayer>().gameObject.transform;
        }

    }

    /// <summary>
    /// Reports the kill to the first GameControllerEarth found above walkZone, otherwise a
    /// DungeonController, otherwise a MineSpawn on the zone object itself. Nothing is reported
    /// without a zone or when none of these is found.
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
        else if (walkZone.GetComponent<MineSpawn>() != null)
        {
            walkZone.GetComponent<MineSpawn>().KilledEnemy();
        }
    }
    /// <summary>
    /// Broadcast by AttackPlayer so every client plays the swing.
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
    /// swing, waits ASPDdoAtaki, rechecks range, sends the result RPC, waits ASPD, and confirms the
    /// target still has statsPlayer. Leaving range after a wait ends the loop.
    /// </summary>
    IEnumerator AttackPlayer()
    {
        // Without statsPlayer the coroutine ends at once while Attack stays true, so it isn't
        // restarted until the target leaves range.
        statsPlayer Player = player.gameObject.GetComponent<Assets.Scripts.UI.statsPlayer>();

        if (Player)
        {
            while (Attack)
            {
                yield return new WaitForSeconds(ASPD);
                if (distance >= AttackDistance)
                    break;
                {
                    // Rolls are 0–99, so Luck 5 crits on 6 of 100 rolls and Luck 0 still crits on
                    // 1.
                    randomHitLuck = Random.Range(0, 100);
                    if (statsEnemy.Luck >= randomHitLuck)
                    {
                        photonView.RPC("animAttack", PhotonTargets.All);
                        yield return new WaitForSeconds(ASPDdoAtaki);
                        if (distance >= AttackDistance)
                            break;
                        PhotonView target = player.gameObject.GetComponent<PhotonView>();

                        if (target != null)
                        {
                            // A crit sends the full damageToGive and ignores Defense.
                            currentDamage = damageToGive;
                            target.RPC("TakeCritDamage", PhotonTargets.All, currentDamage);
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
                        // Hit chance in percent: Accuracy 10 against Agility 30 gives 60, hitting
                        // on rolls 0–60, 61 of 100.
                        hit = 80 + statsEnemy.Accuracy - Player.Agility;
                        randomHit = Random.Range(0, 100);
                        if (hit >= randomHit)
                        {
                            // Defense is subtracted and the result floored at 1, so 12 − 15 sends
                            // 1.
                            currentDamage = damageToGive - Player.Defense;
                            if (currentDamage <= 1)
                            {
                                currentDamage = 1;
                            }
                            photonView.RPC("animAttack", PhotonTargets.All);
                            yield return new WaitForSeconds(ASPDdoAtaki);
                            if (distance >= AttackDistance)
                                break;
                            PhotonView target = player.GetComponent<PhotonView>();
                            if (target != null)
                            {
                                target.RPC("TakeDamage", PhotonTargets.All, currentDamage);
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
                            // A miss still plays the swing and sends TakeDamageMiss with no
                            // amount.
                            photonView.RPC("animAttack", PhotonTargets.All);
                            yield return new WaitForSeconds(ASPDdoAtaki);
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
