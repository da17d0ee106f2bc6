using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// Fixed-slot spawner: spawn point i holds at most one live enemy, always of prefab enemy[i].
/// </summary>
public class GameControllerMesto : MonoBehaviour {

	float timeResp;
    
	public Transform[] Resp; //Координаты спавна
    public GameObject[] Resp1; //Координаты спавна
    public GameObject[] enemy; //массив врагов для спавна
    public int MaxEnemy; //сколько монстров будет респиться
    public bool resp;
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
        // Entry is matched by name, so the player object's name must contain Player.
        if (collision.gameObject.name.Contains("Player"))
        {
            resp = true;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name.Contains("Player"))
        {
            resp = false;
            GameObject[] NewEnemy = GameObject.FindGameObjectsWithTag("Enemy");

			for(int i = 0; i < NewEnemy.Length; i++)
				Destroy(NewEnemy[i].gameObject);

			EnemyToMap = 0;
        }


    }
    //RespMob метод который создаёт монстров
    void RespMob ()
	{	
		if (EnemyToMap < MaxEnemy) //пока ммонстров на карте меньше чем задали то 
        {
			timeResp += Time.deltaTime; // отщитываем время 
			if(timeResp >= 3.0f) //при определённом значении времени мы спавним монстра
			{
				// The cap is checked once per tick, so a refill can pass it: with MaxEnemy 3,
				// EnemyToMap 2 and four empty slots, the count reaches 6.
				timeResp = 0;
				// Resp, Resp1 and enemy are indexed together, so Resp1 and enemy need at least
				// Resp.Length entries.
				for (int i = 0; i < Resp.Length; i++)
				{
					// Unity's == treats a destroyed clone as null, which frees the slot for
					// refilling.
					if(Resp1[i] == null)
					{
						GameObject CloneEnemy = Instantiate(enemy[i], Resp[i].transform.position, transform.rotation);						
						Resp1[i] = CloneEnemy;
						EnemyToMap++; 
					}
				}
			}		
		}
	}

	public void KilledEnemy(){//при убийстве врага
		 EnemyToMap--;//То отнимаем одного врага 
    }
}
