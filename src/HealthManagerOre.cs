/*
 * Gives a minable block health that drops by one each time a collider carrying a UseSkill whose
 * Skills is 1 enters its trigger, with a random mining sound. When health first reaches zero, it
 * makes one loot roll, spawns any drops it wins as Photon scene objects, leaves an explosion and
 * destroys itself.
 */
using UnityEngine;
using Assets.Scripts.UI;

public class HealthManagerOre : MonoBehaviour
{
    public GameObject Explosion1;
    public GameObject[] SoundMine;
    public int hp_regen = 1;

    public int RateLoot1;
    public GameObject Loot1;
    public int RateLoot2;
    public GameObject Loot2;
    public int RateLoot3;
    public GameObject Loot3;

    private object[] obj;

    public int MaxHealth;
    public int currentHealth;
    public int CurrentHealth { get
        {
            return currentHealth;
        }
        set
        {
            currentHealth = value;
        }
    }

    float time_regen;

    bool isDead = false;

    void Awake()
    {
        // Health starts full when the object wakes, so with hits of 1 the inspector's MaxHealth is
        // the number of hits the block takes.
        CurrentHealth = MaxHealth;
    }
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        UseSkill player = collision.GetComponent<UseSkill>();
        if (player && player.Skills == 1)
        {
            int sound = Random.Range(0, SoundMine.Length);
            GameObject Soundmine = Instantiate(SoundMine[sound], transform.position, transform.rotation);
            Destroy(Soundmine, 1f);
            TakeDamage1(1);
        }
    }
    public void TakeDamage1(int amount)
    {
        CurrentHealth -= amount;
        // isDead limits the loot and explosion to a single round, because Destroy only takes
        // effect at the end of the frame and more hits can arrive before then.
        if (CurrentHealth <= 0 && !isDead)
        {
            isDead = true;
            // All three drops share one roll from 0 to 9999, so each rate is out of 10000. With
            // RateLoot1 at 500 and RateLoot2 at 2000, a roll of 1200 drops only Loot2.
            int Roulette = UnityEngine.Random.Range(0, 10000);
            if (Loot1 != null && Roulette <= RateLoot1)
            {
                PhotonNetwork.InstantiateSceneObject(Loot1.name, transform.position, transform.rotation, 0, obj);
            }
            if (Loot2 != null && Roulette <= RateLoot2)
            {
                PhotonNetwork.InstantiateSceneObject(Loot2.name, transform.position, transform.rotation, 0, obj);
            }
            if (Loot3 != null && Roulette <= RateLoot3)
            {
                PhotonNetwork.InstantiateSceneObject(Loot3.name, transform.position, transform.rotation, 0, obj);
            }
            Instantiate(Explosion1, transform.position, transform.rotation);
            Destroy(gameObject);

        }

    }
}
