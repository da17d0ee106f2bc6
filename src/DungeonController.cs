using UnityEngine;

/// <summary>
/// A dungeon's mobs: each kill its mobs report counts down EnemyToMap, and when none is left the
/// Door that closes the way on is opened.
/// </summary>
public class DungeonController : MonoBehaviour
{
    public int EnemyToMap;
    public GameObject Door;

    public void KilledEnemy()
    {
        EnemyToMap--;
        if (EnemyToMap == 0)
        {
            Door.SetActive(false);
        }
    }
}
