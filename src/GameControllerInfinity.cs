using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// Single-group spawner that is active while a player is inside the trigger. Enemies that leave the
/// zone are destroyed instead of being moved back.
/// </summary>
public class GameControllerInfinity : MonoBehaviour {
	
	float timeResp;

    public GameObject Enemy2;
    /// <summary>
    /// Prefabs are held as Transforms; Instantiate still clones the whole GameObject.
    /// </summary>
    public Transform[] enemy; //массив врагов для спавна
	public GameObject[] allEnemy;
	public Transform[] Resp; //Координаты спавна
	public int MaxEnemy; //сколько монстров будет респиться
    bool resp;
    public int EnemyToMap; //наша переменая на карте 
	private int currentNumberOfEnemies;

    public GameObject Player;
    
    public float timeBeforeSpawning = 1.5f;
    public float timeBetweenEnemies = 0.25f;
    public float timeBeforeWaves = 2f;
    public int enemiesPerWave = 1;

    // Use this for initialization
    void Start() {



	}
	
	// Update is called once per frame
	void Update () {

		
        if (resp)
        {
			RespMob();
        }

	}
    void OnTriggerEnter2D(Collider2D collision)
    {
        PlayerController player = collision.GetComponent<PlayerController>();
        if (player)
        {
            resp = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name.Contains("Player"))
        {
            resp = false;
            // Destroys every Enemy-tagged object in the scene, not only this spawner's enemies.
            GameObject[] NewEnemy = GameObject.FindGameObjectsWithTag("Enemy");

			for(int i = 0; i < NewEnemy.Length; i++)
				Destroy(NewEnemy[i].gameObject);

			EnemyToMap = 0;
        }

		if (collision.gameObject.tag == "Enemy")
		{
			Destroy(collision.gameObject);
		}


    }
    //RespMob метод который создаёт монстров
    void RespMob ()
	{	
		if (EnemyToMap < MaxEnemy) //пока ммонстров на карте меньше чем задали то 
		{
			timeResp += Time.deltaTime; // отщитываем время 
			// The timer only advances while below MaxEnemy, giving at most one spawn every 3
			// seconds.
			if(timeResp >= 3.0f) //при определённом значении времени мы спавним монстра
			{
                int intEnemy = Random.Range(0,enemy.Length);
				int NewResp = Random.Range(0, Resp.Length);

                float randomZ;
                float dist = Random.Range(50, 60);
                randomZ = UnityEngine.Random.Range(0,360);

                Instantiate(enemy[intEnemy], Resp[NewResp].transform.position, transform.rotation);	
				EnemyToMap++; 
				timeResp = 0;
			}		
		}
	}

	public void KilledEnemy(){//при убийстве врага
		 EnemyToMap--;//То отнимаем одного врага 
    }
}
