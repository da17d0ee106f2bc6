using UnityEngine;

/// <summary>
/// For a mob with no AI (a mushroom): learns the zone it was spawned in and, on its death, tells that
/// zone's spawner, as the Ai* scripts' KilEnemy does.
/// </summary>
public class AiDelMob : MonoBehaviour
{
    public Collider2D walkZone;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (walkZone == null && collision.gameObject.tag.Contains("BoundsMob"))
        {
            walkZone = collision.gameObject.GetComponent<Collider2D>();
        }
    }

    public void KilEnemy()
    {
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
}
