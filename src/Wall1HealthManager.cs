/*
 * Models a destructible networked wall. A trigger hit from a UseSkill whose Skills is 1 plays a
 * random mining sound, and the hitting player's own client sends a one-point TakeDamage1 RPC to
 * everyone. Every client subtracts the damage, and when health first reaches zero the owner rolls
 * once for up to three loot drops, spawns an explosion as scene objects and broadcasts
 * DestroyGameObject. In response the owner starts the KillWall coroutine and destroys the wall
 * across the network. Any other hitter named "swing big" only gets a message.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon;
using Assets.Scripts.UI;

public class Wall1HealthManager : Photon.MonoBehaviour
{
    public GameObject[] SoundMine;

    object[] obj;

    public int RateLoot1;
    public GameObject Loot1;

    public int RateLoot2;
    public GameObject Loot2;

    public int RateLoot3;
    public GameObject Loot3;
    public int MaxHealth;
    public int StartingHealth
    {
        // A scene-owned wall uses MaxHealth alone. A player-owned wall adds ten per point of the
        // owner's "Health" custom property, for example MaxHealth 20 with Health 3 gives 50. That
        // property must be present as an int for the cast to work, and the setter discards any
        // value assigned to it.
        get { return MaxHealth + (photonView.isSceneView ? 0 : (int)photonView.owner.CustomProperties["Health"] * 10); }
        set {}
    }


    public int currentHealth;
    public int hp_regen = 1;
    public int CurrentHealth
    {
        get { return currentHealth; }
        set { currentHealth = value; }
    }

    float time_regen;
    bool isDead;

    void Awake()
    {
        // Health is fixed once, in Awake, and later changes to the owner's property do not affect
        // it.
        CurrentHealth = StartingHealth;
    }
    void Update()
    {
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        
        var usepickaxe = collision.GetComponent<UseSkill>();
        if (usepickaxe)
        {
            if (usepickaxe.Skills == 1)
            {
                // The int overload of Random.Range excludes its upper bound, so any index from 0
                // to Length-1 can be chosen.
                var soundMine = Random.Range(0, SoundMine.Length);
                GameObject o = Instantiate(SoundMine[soundMine], transform.position, transform.rotation);
                Destroy(o, 1);

                // Only the miner's own client sends the hit, so each hit counts once.
                if (collision.GetComponentInParent<PhotonView>().isMine)
                {
                    photonView.RPC("TakeDamage1", PhotonTargets.All, 1);
                }
            }
            else
            {
                var objectName = collision.gameObject.name;
                if (objectName == "swing big")
                {
                    // FindObjectOfType searches the scene on every such hit.
                    var textPanel = Object.FindObjectOfType<TextPanel>();
                    textPanel.TextSend("You need a pickaxe");
                    return;
                }
            }
        }
        else
        {
            var objectName = collision.gameObject.name;
            if (objectName == "swing big")
            {
                var textPanel = Object.FindObjectOfType<TextPanel>();
                textPanel.TextSend("You need a pickaxe");
                return;
            }
        }
    }

    #region IPunObservable implementation


    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }
    #endregion
    
    [PunRPC]
    public void TakeDamage1(int amount, PhotonMessageInfo info)
    {
        
        CurrentHealth -= amount;
        // isDead stops a second death pass when hits keep arriving after health has already
        // reached zero on this client.
        if (CurrentHealth <= 0 && !isDead)
        {
            isDead = true;

            // if this object belongs to the local player
            if (info.sender.IsLocal)
            {
            }


            // if this object belongs to us..
            if (photonView.isMine)
            {
                // One roll from 0 to 9999 serves all three loot checks. Because the check uses <=,
                // each rate is a count out of 10000 plus one, so a RateLoot1 of 2500 matches 2501
                // values. Since the roll is shared, a lower-rate loot drops only when every
                // configured higher-rate loot drops too.
                int dropLoot = Random.Range(0, 10000);

                if (Loot1 != null)
                {
                    if (dropLoot <= RateLoot1)
                    {
                        // The loot is instantiated as a scene object. obj is never assigned, so
                        // null is passed as the instantiation data.
                        PhotonNetwork.InstantiateSceneObject(Loot1.name, transform.position, transform.rotation, 0, obj);
                    }
                }

                if (Loot2 != null)
                {
                    if (dropLoot <= RateLoot2)
                    {
                        PhotonNetwork.InstantiateSceneObject(Loot2.name, transform.position, transform.rotation, 0, obj);
                    }
                }

                if (Loot3 != null)
                {
                    if (dropLoot <= RateLoot3)
                    {
                        PhotonNetwork.InstantiateSceneObject(Loot3.name, transform.position, transform.rotation, 0, obj);
                    }
                }

                // The explosion is spawned before destruction is requested, so it appears even
                // though the wall is removed right after.
                PhotonNetwork.InstantiateSceneObject("Explosion1", transform.position, transform.rotation, 0, obj);
                photonView.RPC("DestroyGameObject", PhotonTargets.All);
            }
        }
    }

    [PunRPC]
    public void DestroyGameObject()
    {
        if (photonView.isMine)

        {
            // KillWall is started by name on the Wall1Resp found from this object upward, before
            // PhotonNetwork.Destroy removes this object. The RPC reaches all clients, but only the
            // owner acts on it.
            GetComponentInParent<Wall1Resp>().StartCoroutine("KillWall");
            PhotonNetwork.Destroy(gameObject);
            if (!photonView.isSceneView)
            {
            }
        }
            
    }

    [PunRPC]
    public void DropLoot()
    {
       
    }
}
