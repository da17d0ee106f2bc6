using System;
using UnityEngine;

/// <summary>
/// A mob's stats and health. Hits arrive on every client as RPCs and float up their number; at zero
/// DieMobEvent is raised, and the owner reports the kill through the mob's AI and removes the mob.
/// </summary>
public class EnemyHealthManager : Photon.MonoBehaviour
{
    public int Attack;
    public int Strength;
    public int Accuracy;
    public int Luck;
    public int Agility;
    public int Defense;
    public int MaxHealth;
    public int CurrentHealth;
    public GameObject damageNumber;
    public GameObject critNumber;
    public GameObject missNumber;
    public event Action DieMobEvent;
    private bool isDead;

    void Awake()
    {
        CurrentHealth = MaxHealth;
    }

    [PunRPC]
    public void TakeDamage(int amount)
    {
        ShowNumber(damageNumber, amount);
        Hurt(amount);
    }

    [PunRPC]
    public void TakeCritDamage(int amount)
    {
        ShowNumber(critNumber, amount);
        Hurt(amount);
    }

    [PunRPC]
    public void TakeDamageMiss()
    {
        Instantiate(missNumber, transform.position, Quaternion.identity);
    }

    private void ShowNumber(GameObject number, int amount)
    {
        GameObject clone = Instantiate(number, transform.position, Quaternion.identity);
        clone.GetComponent<FloatingNumbers>().damageNumber = amount;
    }

    private void Hurt(int amount)
    {
        CurrentHealth -= amount;
        // isDead keeps a hit that lands before the destroy from killing the mob twice.
        if (CurrentHealth <= 0 && !isDead)
        {
            isDead = true;
            if (DieMobEvent != null)
            {
                DieMobEvent();
            }
            if (photonView.isMine)
            {
                // Each Ai* script has a KilEnemy that tells the mob's spawner.
                SendMessage("KilEnemy");
                PhotonNetwork.Destroy(gameObject);
            }
        }
    }
}
