/*
 * Runs an endless spawn loop that places randomly chosen enemy prefabs on a ring around the player
 * while the live count EnemyToMap stays below MaxEnemy. Other components write enemySpawnAll and
 * MaxEnemy to change what and how many spawn, and KilledEnemy lowers the count so the loop can
 * spawn again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    
    public Transform[] enemy;
    public int[] enemySpawnAll;
    public int MaxEnemy;
    public int EnemyToMap;
    public int structureNumber;

    public bool structureShow;
    
    private int currentNumberOfEnemies = 0;
    public Transform Player;
    
    public float timeBeforeSpawning = 1.5f;
    public float timeBetweenEnemies = 0.25f;
    public float timeBeforeWaves = 2.0f;

    public int enemiesPerWave = 1;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(SpawnEnemies());
    }

    // Update is called once per frame
    void Update()
    {
    }

IEnumerator SpawnEnemies()
    {
        yield return new WaitForSeconds(timeBeforeSpawning);

        while (true == true)
        {
            if (EnemyToMap < MaxEnemy) {
                // Picks an entry of enemySpawnAll, whose value is then used as an index into
                // enemy, so every value must be below enemy.Length.
                int EnemyResp = Random.Range (0, enemySpawnAll.Length);
                float rotation = Random.Range (0, 360);
                // The integer overloads exclude the upper bound: distance is 50 to 59 units and
                // both angles are 0 to 359 degrees.
                float randDistance = Random.Range (50, 60);
                float randDirection = Random.Range (0, 360);


                // The player is looked up by tag only while unset, so the loop keeps waiting
                // without spawning until a Player-tagged object exists.
                if (Player == null) {
                    GameObject playerObject = GameObject.FindWithTag ("Player");
                    if (playerObject != null) {
                        Player = playerObject.transform;
                    }
                }

                if (Player != null) {
                    // Polar to Cartesian: direction 90 with distance 50 gives a point 50 units
                    // straight above the player.
                    var x = Player.transform.position.x +
                        Mathf.Cos (randDirection * Mathf.Deg2Rad) * randDistance;
                    var y =
                        Player.transform.position.y +
                        Mathf.Sin (randDirection * Mathf.Deg2Rad) * randDistance;
                    Instantiate (enemy [enemySpawnAll [EnemyResp]],
                        new Vector3 (x, y, 0),
                        Quaternion.Euler (0f, 0f, rotation));
                    EnemyToMap += 1;
                }
                yield return new WaitForSeconds (timeBetweenEnemies);
            }
            // This wait also follows every spawn, so consecutive spawns are spaced by
            // timeBetweenEnemies plus timeBeforeWaves.
            yield return new WaitForSeconds(timeBeforeWaves);
        }
    }

    public void KilledEnemy() {
        EnemyToMap -= 1;
    }
}
