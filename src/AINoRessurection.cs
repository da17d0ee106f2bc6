/*
 * Drives an enemy mob that waits until a player's "swing big" collider touches it, then chases
 * that player, attacks when close and walks back to where it spawned once the player is lost.
 * GoPlayer is the per-frame movement loop. It starts AttackPlayer when the mob comes within
 * AttackDistance and stops it when the player pulls away, and the two coroutines share the Attack
 * flag and the distance field. AttackPlayer rolls for a crit, a hit or a miss and sends the result
 * as an RPC to the player's PhotonView. Both coroutines end at once on clients that do not own
 * this mob's PhotonView.
 */
using Assets.Scripts.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class AINoRessurection : Photon.MonoBehaviour
{
    /// <summary>
    /// Spawn point recorded in Start; GoPlayer walks the mob back here whenever it has no target.
    /// </summary>
    Vector3         RespMob;
    /// <summary>
    /// Written each frame by GoPlayer and read by AttackPlayer after each wait, so a strike is
    /// cancelled if the player has moved out of range meanwhile.
    /// </summary>
    float           distance;
    public bool     AttackGo;
    /// <summary>
    /// True while AttackPlayer is meant to run. GoPlayer checks it so that only one attack loop is
    /// started, and clears it when the player leaves range.
    /// </summary>
    private bool    Attack;
    Animator        anim;
    /// <summary>
    /// Seconds AttackPlayer waits before each roll and again after each strike.
    /// </summary>
    public float    ASPD = 1.0f;
    /// <summary>
    /// Wind-up in seconds between the attack animation RPC and the damage RPC.
    /// </summary>
    public float    TimeDoAttack = 1.0f;
    public float    AttackDistance = 1.5f;
    /// <summary>
    /// Distance beyond which GoPlayer drops the target and heads home.
    /// </summary>
    public int      distanceExitAtack = 10;
    public float speed = 1.5f;
    Rigidbody2D myRigidbody;
    Vector3 moveDirection;
    public Transform player;

    private SpriteRenderer sprite;
    private EnemyHealthManager statsEnemy;

    public int damageToGive;
    private float ASPD_;
    private int currentDamage;
    public GameObject   damageNumber;

    PlayerStats thePS;
    private void Start()
    {
        RespMob = transform.position;
        anim = GetComponent<Animator>();
        sprite = GetComponentInChildren<SpriteRenderer>();
        myRigidbody = GetComponent<Rigidbody2D>();
        statsEnemy = GetComponentInParent<EnemyHealthManager>();
        // Needs an EnemyHealthManager on this object or a parent. The base hit is its Attack plus
        // Strength, e.g. 7 + 5 = 12.
        damageToGive = statsEnemy.Attack + statsEnemy.Strength;
    }

    private int randomHitLuck;
    private int hit;
    private int randomHit;

    private void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A swing locks the mob on its player, as in the other Ai* mobs. A running GoPlayer (one
        // still walking home) is stopped first, so only one loop moves the mob.
        if (collision.gameObject.name.Contains("swing big") && player == null)
        {
            // The target is the object holding statsPlayer above the swing collider; AttackPlayer
            // later reads statsPlayer and PhotonView from that same object.
            player = collision.GetComponentInParent<statsPlayer>().gameObject.transform;
            StopCoroutine("GoPlayer");
            StartCoroutine("GoPlayer");
        }
    }

    public IEnumerator GoPlayer()
    {
        if (photonView.isMine)
        {
            while (true)
            {
                // The loop resumes once per frame and each pass moves by speed * Time.deltaTime, so
                // speed is in units per second.
                yield return null;

                if (player != null)
                {
                    anim.SetBool("Walk", true);

                    myRigidbody.velocity.Normalize();
                    if (player == null)
                    {
                        player = GameObject.Find("Player").GetComponent<Collider2D>().transform;
                    }
                    distance = Vector3.Distance(transform.position, player.position);

                    // At exactly AttackDistance, both this step and the attack start below run in
                    // the same frame: with AttackDistance 1.5 and distance 1.5, the mob moves one
                    // step and begins attacking.
                    if (distance >= AttackDistance)
                    {
                        if (Attack)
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

                    if (distance <= AttackDistance && !Attack)
                    {
                        Attack = true;
                        StartCoroutine("AttackPlayer");
                    }

                    // With distanceExitAtack 10, a player 10.2 away is dropped, and the block
                    // below starts the walk home in the same frame.
                    if (distance > distanceExitAtack)
                    {
                        player = null;
                    }
                    sprite.flipX = moveDirection.x > 0.0f;
                }

                if (player == null)
                {
                    if (AttackGo)
                    {
                        AttackGo = false;
                    }
                    if (Attack)
                    {
                        Attack = false;
                        StopCoroutine("AttackPlayer");
                    }
                    anim.SetBool("Walk", false);

                    Vector3 direction = RespMob - transform.position;
                    direction.Normalize();
                    float movement = speed * Time.deltaTime;
                    transform.position = transform.position + (direction * movement);
                    moveDirection = direction;
                    // Arrival compares coordinates truncated toward zero, so a position of (3.9,
                    // -0.4) and a spawn of (3.1, -0.9) both become (3, 0) and the loop ends. A
                    // later swing restarts it.
                    if (new Vector3((int)transform.position.x, (int)transform.position.y) == new Vector3((int)RespMob.x, (int)RespMob.y))
                        break;
                    
                    sprite.flipX = moveDirection.x > 0.0f;
                }
            }
        }

    }

    private IEnumerator AttackPlayer()
    {
        if (photonView.isMine)
        {
            // The target's stats are read once here for Agility and Defense; if the object has no
            // statsPlayer, no attack is made.
            statsPlayer Player = player.gameObject.GetComponent<statsPlayer>();
            if (Player)
            {
                while (Attack)
            {
                // Each pass waits ASPD first, then gives up if GoPlayer has seen the player move
                // out of range.
                yield return new WaitForSeconds(ASPD);
                if (distance >= AttackDistance)
                    break;

                // Range(0, 100) on ints gives 0 to 99, so Luck 10 crits on 11 of 100 rolls and
                // Luck 99 or more always crits. A crit sends damageToGive with no Defense
                // reduction.
                randomHitLuck = UnityEngine.Random.Range(0, 100);
                if (statsEnemy.Luck >= randomHitLuck)
                {
                    photonView.RPC("animAttack", PhotonTargets.All);
                    yield return new WaitForSeconds(TimeDoAttack);
                    // The distance is checked again after the wind-up, so a player who stepped
                    // away takes no damage.
                    if (distance >= AttackDistance)
                        break;

                    PhotonView target = player.gameObject.GetComponent<PhotonView>();
                    if (target != null)
                    {
                        currentDamage = damageToGive;
                        target.RPC("TakeCritDamage", PhotonTargets.All, currentDamage);
                    }

                    yield return new WaitForSeconds(ASPD);
                    // The stats are read again after the cooldown; if they are gone, the loop
                    // stops.
                    Player = player.GetComponent<statsPlayer>();
                    if (!Player)
                    {
                        Attack = false;
                        break;
                    }
                }
                else
                {
                    // Hit chance is 80 plus the mob's Accuracy minus the player's Agility.
                    // Accuracy 5 and Agility 20 give 65, which hits on rolls 0 to 65, or 66 of
                    // 100.
                    hit = 80 + statsEnemy.Accuracy - Player.Agility;
                    randomHit = UnityEngine.Random.Range(0, 100);
                    if (hit >= randomHit)
                    {
                        // Defense is subtracted with a floor of 1: damageToGive 12 against Defense
                        // 15 gives -3, which is raised to 1.
                        currentDamage = damageToGive - Player.Defense;
                        if (currentDamage <= 1)
                            currentDamage = 1;
                        photonView.RPC("animAttack", PhotonTargets.All);
                        yield return new WaitForSeconds(TimeDoAttack);
                        if (distance >= AttackDistance)
                            break;


                        PhotonView target = player.GetComponent<PhotonView>();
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
                        // A miss still plays the attack animation on every client, then sends
                        // TakeDamageMiss instead of damage.
                        photonView.RPC("animAttack", PhotonTargets.All);
                        yield return new WaitForSeconds(TimeDoAttack);

                        if (distance >= AttackDistance)
                            break;
                        PhotonView target = player.gameObject.GetComponent<PhotonView>();
                        if (target != null)
                        {
                            target.RPC("TakeDamageMiss", PhotonTargets.All);
                        }
                        yield return new WaitForSeconds(ASPD);
                        Player = player.GetComponent<statsPlayer>();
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
    }

    void OnBecameVisible()
    {
        // When a camera starts seeing this mob, the owner broadcasts View. View and CloseView act
        // only where this PhotonView is owned, so only the owner's Animator is switched on and
        // off.
        if (photonView.isMine)
        {
            this.photonView.RPC("View", PhotonTargets.All);
        }
    }

    void OnBecameInvisible()
    {
        if (photonView.isMine)
        {
            photonView.RPC("CloseView", PhotonTargets.All);
        }
    }


    [PunRPC]
    public void View()
    {
        if (photonView.isMine)
        {
            if (anim != null)
            {
                this.anim.enabled = true;
            }
        }
    }

    [PunRPC]
    public void CloseView()
    {
        if (photonView.isMine)
        {
            this.anim.enabled = false;
        }
    }

    [PunRPC]
    public void animAttack()
    {
        // Sent to all clients, so the attack animation plays on every copy of the mob.
        anim.SetTrigger("Attack");
    }

    [PunRPC]
    public void Flip(float direct)
    {
        this.sprite.flipX = direct > 0.0f;
    }
}
