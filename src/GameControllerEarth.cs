using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// Спавн мобов
/// </summary>
[RequireComponent(typeof(PhotonView))]
public class GameControllerEarth : Photon.MonoBehaviour
{
    public GameObject[] enemy; //Моб для респавна
    public Collider2D[] Resp; //Зона появления
    public int MaxEnemy; //Максимальное кол-во мобов на карте
    [SerializeField] private float _startTimeResp = 2; //Время респавна первого моба
    public float timeResp = 1; //Время респавна Enemy
    private List<GameObject> delMob = new List<GameObject>(); //Список для удалении мобов

    private int playerToCollider; //Кол-во игроков на карте
    private object[] obj; //Передача кол-во игроков

    private bool resp;
    private int EnemyToMap;
    private int EnemyResp;
    private int RandomResp;

    /// <summary>
    /// Each player entering the zone starts another StartResp loop. Each loop ends once the mob
    /// count reaches MaxEnemy or the last player inside has left.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision) //Запуск систем рандома мобов
    {
        PlayerController player = collision.GetComponent<PlayerController>();

        if (player) //Набув чи гравець
        {
            if (enemy.Length == 0)
            {
                resp = true;
            }
            StartCoroutine("StartResp");

            playerToCollider++;
        }
    }

    void OnTriggerExit2D(Collider2D collision) //Скидання всех параметров 
    {
        PlayerController player = collision.GetComponent<PlayerController>();

        if (player && PhotonNetwork.player.IsMasterClient) //Наєтся чи гравець
        {
            playerToCollider--;

            // The mobs are cleared only when the last player inside has left.
            if (playerToCollider <= 0)
            {
                resp = false;
                StopCoroutine("StartResp");
                StopCoroutine("RespUpdate");
                // The RPC goes to all clients, but only the owner of this view destroys the mobs.
                photonView.RPC("DestroyGameObject1", PhotonTargets.All);
                // Reset the count so the next entry spawns up to MaxEnemy again.
                EnemyToMap = 0;
                delMob.Clear();
            }
        }
    }

    private void RespMob() //Респ мобов
    {
        // Only the master client spawns, and only while below the cap.
        if (PhotonNetwork.player.IsMasterClient && EnemyToMap < MaxEnemy)
        {
            // The prefab index is kept in a field because StartRespMob reads it rather than taking
            // it as an argument.
            EnemyResp = Random.Range(0, enemy.Length);

            RandomResp = Random.Range(0, Resp.Length); //Получение индексса точки респы

            float randomR = Random.Range(50, 60); //Радиус респы моба относительно плеера
            float heading = Random.Range(0, 360); //Откуда появится мои

            if (Resp[RandomResp] != null)
            {
                photonView.RPC("StartRespMob", PhotonTargets.All, RandomResp); //Старт рпс мобиков
            }
        }
    }

    public void KilledEnemy()
    {
        if (photonView.isMine)
        {
            EnemyToMap--;

            // Walk backwards so RemoveAt does not skip the next element.
            for (int i = delMob.Count - 1; i >= 0; i--)
            {
                if (delMob[i] == null)
                {
                    delMob.RemoveAt(i); //Удаления неактивных мобов
                }
            }

            // Every kill starts a refill loop that stops once the cap is reached again.
            StartCoroutine("RespUpdate");
        }
    }

    IEnumerator RespUpdate()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeResp);
            RespMob();

            // The cap is checked after spawning, so the loop ends as soon as the count reaches
            // MaxEnemy.
            if (EnemyToMap >= MaxEnemy)
            {
                break;
            }
        }
    }

    IEnumerator StartResp()
    {
        while (true)
        {
            yield return new WaitForSeconds(_startTimeResp);
            RespMob();

            if (EnemyToMap >= MaxEnemy)
            {
                break;
            }
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }

    [PunRPC]
    public void StartRespMob(int RandomResp) //Старт рпс мобиков
    {
        if (photonView.isMine)
        {
            // The point is random inside the zone's axis-aligned bounds, not its exact shape. Z
            // stays 0.
            Vector3 resp = new Vector3(Random.Range(Resp[RandomResp].bounds.min.x, Resp[RandomResp].bounds.max.x),
                Random.Range(Resp[RandomResp].bounds.min.y, Resp[RandomResp].bounds.max.y)); //Зона спавна мобов

            // The prefab is loaded by name, so it must exist under that name in Resources.
            var RespMob = PhotonNetwork.InstantiateSceneObject(enemy[EnemyResp].name, resp, this.transform.rotation,
                0, obj);
            delMob.Add(RespMob);
            EnemyToMap++;
        }
    }

    [PunRPC]
    public void DestroyGameObject1()
    {
        if (photonView.isMine)
        {
            for (int i = delMob.Count - 1; i >= 0; i--)
            {
                if (delMob[i] != null)
                {
                    PhotonNetwork.Destroy(delMob[i]);
                }

                if (delMob[i] == null)
                {
                    delMob.RemoveAt(i);
                }
            }
        }
    }
}
