/*
 * Handles melee hits from a player's attack trigger on whichever client owns that player, turning
 * each touch of an enemy or, in PvP, another player into networked damage. For enemies it rolls a
 * critical chance against Luck, then a hit chance from the attacker's skills against the enemy's
 * Agility, and sends a crit, normal or miss RPC to every client. Each landed hit also sends
 * AddSkill on the attacker's view and, for weapons, plays a random hit sound.
 */
using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.UI
{
    public class HurtEnemy : Photon.MonoBehaviour {

       /// <summary>
       /// When true, Player-tagged objects are damaged as well as Enemy-tagged ones.
       /// </summary>
       public bool pvp;
       private statsPlayer StatsPlayer;
       private EnemyHealthManager StatsEnemy;
       /// <summary>
       /// View of the attacking player: its isMine gates every hit, and it receives the AddSkill
       /// RPC.
       /// </summary>
       public PhotonView statsPlayer;
       /// <summary>
       /// Hit sounds for weapon attacks; it must hold at least one prefab when ClassWeapun is 1,
       /// because index 0 is used even for an empty array.
       /// </summary>
       public GameObject[] SoundClass1;

       public int damageToGive;
       private int currentDamage;
       public GameObject damageBurst;
       public Transform hitPoint;
       public GameObject damageNumber;

       private PlayerStats thePS;

       //weapon/not weapon 
       public int ClassWeapun; //1- weapon
                               //2- not weapon
       private int randomHitLuck;
       private int hit;
       private int randomHit;

       void Start()
       {
           thePS = FindObjectOfType<PlayerStats>();
           // Stats are read from a parent, so this trigger must sit under an object that has
           // statsPlayer.
           StatsPlayer = GetComponentInParent<statsPlayer>();
       }

       private void OnTriggerEnter2D(Collider2D other)
       {
           // Only the swinging player's own client hits, so each swing counts once.
           if (other.gameObject.tag == "Enemy" && statsPlayer.isMine)
           {
               PhotonView enemy = other.gameObject.GetComponent<PhotonView>();

               // The integer Random.Range leaves out its maximum, so the roll is 0 to 99: Luck 10
               // crits on rolls 0 to 10, an 11% chance, and Luck 0 still crits on a roll of 0.
               randomHitLuck = Random.Range(0, 100);
               if (StatsPlayer.Luck >= randomHitLuck)
               {
                   // Crit damage skips both the accuracy roll and the enemy's Defense.
                   currentDamage = damageToGive + StatsPlayer.Strength;
                   Instantiate(damageBurst, hitPoint.position, hitPoint.rotation);
                   if (enemy != null)
                   {
                       enemy.RPC("TakeCritDamage", PhotonTargets.All, currentDamage);

                       statsPlayer.RPC("AddSkill", PhotonTargets.All, ClassWeapun);

                       if (ClassWeapun == 1) {
                           int randomSound1 = Random.Range(0, SoundClass1.Length);
                           GameObject SoundHit = Instantiate(SoundClass1[randomSound1], transform.position, transform.rotation);
                           Destroy(SoundHit, 1f);
                       }
                   }
               }
               else
               {
                   StatsEnemy = other.GetComponent<EnemyHealthManager>();
                   // Example: Swordsmanship 5, Accuracy 10 and Agility 20 give hit 75, which lands
                   // on rolls 0 to 75, a 76% chance; a total of 99 or more always hits.
                   hit = 80 + (int)StatsPlayer.Swordsmanship + StatsPlayer.Accuracy - StatsEnemy.Agility;
                   randomHit = Random.Range(0, 100);
                   if (hit >= randomHit)
                   {
                       currentDamage = damageToGive + StatsPlayer.Strength - StatsEnemy.Defense;
                       // Damage never drops below 1: damageToGive 10 and Strength 5 against
                       // Defense 20 give -5, which is raised to 1.
                       if (currentDamage <= 1)
                       {
                           currentDamage = 1;
                       }

                       Instantiate(damageBurst, hitPoint.position, hitPoint.rotation);

                       if (enemy != null)                       {

                           enemy.RPC("TakeDamage", PhotonTargets.All, currentDamage);

                           statsPlayer.RPC("AddSkill", PhotonTargets.All, ClassWeapun);

                           if (ClassWeapun == 1) {
                               int randomSound1 = Random.Range(0, SoundClass1.Length);
                               GameObject SoundHit = Instantiate(SoundClass1[randomSound1], transform.position, transform.rotation);
                               Destroy(SoundHit, 1f);
                           }
                       }
                   }
                   else
                   {
                       // A miss sends no AddSkill and plays no sound, so only landed hits count
                       // toward skills.
                       if (enemy != null)
                       {

                           enemy.RPC("TakeDamageMiss", PhotonTargets.All);

                       }
                   }


               }
               
           }

           if (other.gameObject.tag == "Player" && pvp && statsPlayer.isMine)
           {
               // PvP hits use base weapon damage alone, with no Strength, Defense or hit roll.
               currentDamage = damageToGive;
               Instantiate(damageBurst, hitPoint.position, hitPoint.rotation);
               PhotonView player = other.gameObject.GetComponent<PhotonView>();
               if (player != null)
               {
                   // Skips the attacker's own player object unless that view belongs to the scene.
                   if (!player.isMine || player.isSceneView)
                   {
                      
                       player.RPC("TakeDamage", PhotonTargets.All, currentDamage);

                       statsPlayer.RPC("AddSkill", PhotonTargets.All, ClassWeapun);

                       if (ClassWeapun == 1) {
                           int randomSound1 = Random.Range(0, SoundClass1.Length);
                           GameObject SoundHit = Instantiate(SoundClass1[randomSound1], transform.position, transform.rotation);
                           // The sound object is removed one second after it is spawned.
                           Destroy(SoundHit, 1f);
                       }
            
                   }
               }
           }
            
       }
        
    }

  

}
