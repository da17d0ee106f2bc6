/*
 * When the attached EnemyHealthManager raises its death event, this deactivates the
 * EventItem-tagged object it looked up on Awake.
 */
using UnityEngine;

public class BossSnakeDel : MonoBehaviour
{
    public GameObject DelForest;

    private void Awake()
    {
        DelForest = GameObject.FindGameObjectWithTag("EventItem");
        this.GetComponent<EnemyHealthManager>().DieMobEvent += ForestDel;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    private void ForestDel()
    {
        DelForest.SetActive(false);
    }

}
