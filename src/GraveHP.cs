/*
 * Networked dig target whose health bar is sized from StartingHealth in Awake. Hits arrive in
 * OnTriggerEnter2D, and the TakeDamage1 RPC applies the damage on every client. The hitter's
 * PhotonView is stored in target, which the owner later uses to send AddItem RPCs, and isDead
 * blocks both further hits and a second loot roll.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.UI;

/// <summary>
/// A grave that is dug with skill 4. Each hit deals 1 damage on all clients. At zero, the owner
/// rolls loot for target and spawns Explosion1, and every client shows the open grave.
/// </summary>
public class GraveHP : Photon.MonoBehaviour
{

    /// <summary>
    /// Item ids for the three loot slots; an id of 0 turns a slot off.
    /// </summary>
    public int nameItem1;
    public int nameItem2;
    public int nameItem3;

    /// <summary>
    /// Counts use Unity's integer Random.Range, so Max is exclusive: Min 1 and Max 4 give 1 to 3
    /// items.
    /// </summary>
    public int countItem1Min;
    public int countItem1Max;
    public int countItem2Min;
    public int countItem2Max;
    public int countItem3Min;
    public int countItem3Max;

    /// <summary>
    /// Rates are out of 10000 and are checked against one shared roll, so a rate of 500 passes for
    /// rolls 0 to 500, which is 501 of the 10000 values, and any roll that passes a smaller rate
    /// also passes every larger one.
    /// </summary>
    public int RateLoot1;
    public int RateLoot2;
    public int RateLoot3;

    public PhotonView target;

    public GameObject[] Sound;

    public int MaxHealth;
    public int currentHealth;

    public GameObject noOpenGrave;
    public GameObject OpenGrave;

    public Slider HPmonstra;

    public int hp_regen = 1;
    private float time_regen;
    private bool isDead;

    object[] obj;

    public int StartingHealth
    {
        get
        {
            // Scene-owned graves use MaxHealth alone; otherwise each point of the owner's Health
            // custom property adds ten, so MaxHealth 20 with Health 3 gives 50.
            return MaxHealth + (photonView.isSceneView ? 0 : (int)photonView.owner.CustomProperties["Health"] * 10);
        }
        set
        {
        }

    }
    public int CurrentHealth
    {
        get { return currentHealth; }
        set
        {
            currentHealth = value;
        }
    }

    void Awake()
    {
        // Current health and the slider are set from the same value, so the bar starts full.
        CurrentHealth = StartingHealth;
        HPmonstra.maxValue = StartingHealth;
        HPmonstra.value = StartingHealth;
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        UseSkill mining = collision.GetComponent<UseSkill>();

        if (mining)
        {
            if (mining.Skills == 4)
            {               
                if (!isDead)
                {
                    // Every skill-4 hit seen on this client overwrites target, so the owner sends
                    // loot to the view from the latest hit it saw.
                    target = collision.GetComponentInParent<PhotonView>();

                    if (target.isMine)
                    {
                        // Only the local player's own hit plays a sound and sends the damage, so
                        // each hit counts once. The integer Random.Range can pick any index in Sound.
                        int rendomSound = Random.Range(0, Sound.Length);

                        var sound = Instantiate(Sound[rendomSound], transform.position, transform.rotation);
                        Destroy(sound, 4);
                        photonView.RPC("TakeDamage1", PhotonTargets.All, 1);
                    }
                }
            }
            else if (collision.gameObject.name == ("swing big"))
            {
                // The hint is shown only for the big swing, not for every other skill.
                FindObjectOfType<TextPanel>().TextSend("You need a shovel");
            }
        } 
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    [PunRPC]
    public void TakeDamage1(int amount, PhotonMessageInfo info)
    {
        CurrentHealth -= amount;

        // The health bar appears on the first hit and is hidden again once the grave opens.
        if (!HPmonstra.gameObject.activeSelf)
        {
            HPmonstra.gameObject.SetActive(true);
        }
        HPmonstra.value = CurrentHealth;
        // isDead stops later RPCs that push health further below zero from opening the grave a
        // second time.
        if (CurrentHealth <= 0 && !isDead)
        {
            isDead = true;
            // Only the owner rolls loot. Every client shows the open grave.
            if (photonView.isMine)
            {
                int rendom = Random.Range(0, 10000);

                if (nameItem1 != 0 && rendom <= RateLoot1)
                {
                    int rendomItem = Random.Range(countItem1Min, countItem1Max);
                    target.RPC("AddItem", PhotonTargets.All, new object[] { nameItem1, rendomItem });
                }
                if (nameItem2 != 0 && rendom <= RateLoot2)
                {
                    int rendomItem = Random.Range(countItem2Min, countItem2Max);
                    target.RPC("AddItem", PhotonTargets.All, new object[] { nameItem2, rendomItem });
                }
                if (nameItem3 != 0 && rendom <= RateLoot3)
                {
                    int rendomItem = Random.Range(countItem3Min, countItem3Max);
                    target.RPC("AddItem", PhotonTargets.All, new object[] { nameItem3, rendomItem });
                }          

                PhotonNetwork.InstantiateSceneObject("Explosion1", transform.position, transform.rotation, 0, obj);
            }
            noOpenGrave.SetActive(false);
            OpenGrave.SetActive(true);
            HPmonstra.gameObject.SetActive(false);
        }
    }
}
