using System.Collections;
using UnityEngine;

/// <summary>
/// Система рандома мобов для мира №2
/// </summary>
public class RandomEventWorldMap : MonoBehaviour
{
    //Сщздание мобов
    private object[] obj;
    public GameObject[] AllEnemy; //Рандом мобы для респы
    [SerializeField] private float _timePauseResp = 0.25f; //Время респы монстров
    public Collider2D[] Resp; //Зона респы

    void Start() //Старт коррутины
    {
        StartCoroutine(SpawnEnemies());
    }

    IEnumerator SpawnEnemies() //Респ мобов
    {
        yield return new WaitForSeconds(3);
        // Only the master client spawns, so one wave appears however many players are in the room.
        if (!PhotonNetwork.player.IsMasterClient)
            yield break;
        // A single prefab is picked, so the whole wave is one mob type.
        int EnemyResp = Random.Range(0, AllEnemy.Length); //Рандом мобов
        // The integer upper bound is exclusive, so a wave has 1 to 9 mobs.
        int enemiesPerWave = Random.Range(1, 10); //получение рандома мобов

        for (var i = 0; i < enemiesPerWave; i++)
        {
            var RandomResp = Random.Range(0, Resp.Length); //Получаем рандомную точу респа
            Vector3 resp = new Vector3(Random.Range(Resp[RandomResp].bounds.min.x, Resp[RandomResp].bounds.max.x),
                Random.Range(Resp[RandomResp].bounds.min.y, Resp[RandomResp].bounds.max.y)); //Зона респа монстров

            var mob = PhotonNetwork.Instantiate(AllEnemy[EnemyResp].name, resp, transform.rotation, 0, obj);

            // Mobs target the first object tagged Player. The prefab must carry AiMobEvil2.
            if (GameObject.FindGameObjectWithTag("Player") != null)
            {
                mob.GetComponent<AiMobEvil2>().player = GameObject.FindGameObjectWithTag("Player").transform;

            }
            yield return new WaitForSeconds(_timePauseResp);
        }
    }
}
