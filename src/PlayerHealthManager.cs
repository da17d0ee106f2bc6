using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// The player's health, as much as statsPlayer's MaxHealth. Hits from mobs and other players arrive
/// as RPCs and float up their number; at zero the player comes back with full health.
/// </summary>
public class PlayerHealthManager : MonoBehaviour
{
    public int CurrentHealth;
    public GameObject damageNumber;
    public GameObject critNumber;
    public GameObject missNumber;
    private statsPlayer stats;

    void Start()
    {
        stats = GetComponent<statsPlayer>();
        CurrentHealth = stats.MaxHealth;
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
        if (CurrentHealth <= 0)
        {
            CurrentHealth = stats.MaxHealth;
        }
    }
}
