using Assets.Scripts.UI;
using UnityEngine;

/// <summary>
/// Spawns enemies in up to three groups while a player is inside this trigger. Each group has its
/// own prefabs, spawn points, cap and timer.
/// </summary>
public class GameControllerEarth2 : MonoBehaviour {
	public GameObject[] enemy; //массив врагов для спавна
	public Transform[] Resp; //Координаты спавна
	public int MaxEnemy; //сколько монстров будет респиться
	public int EnemyToMap; //наша переменая на карте 
	float timeResp;  //наша пременная времени

	public GameObject[] enemy2; //массив врагов для спавна
	public Transform[] Resp2; //Координаты спавна
	public int MaxEnemy2; //сколько монстров будет респиться
	public int EnemyToMap2; //наша переменая на карте 
	float timeResp2;  //наша пременная времени

	public GameObject[] enemy3; //массив врагов для спавна
	public Transform[] Resp3; //Координаты спавна
	public int MaxEnemy3; //сколько монстров будет респиться
	public int EnemyToMap3; //наша переменая на карте 
	float timeResp3;  //наша пременная времени

	public bool resp;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (resp)
		{
			RespMob();
			// The third group runs only when the second group's array is also non-null.
			if(enemy2 != null)
			{
				RespMob2();
				if(enemy3 != null)
				{
					RespMob3();
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D collision)
	{

		// Entry is detected by the PlayerController component, but exit is detected by a name
		// containing Player, so a player object must satisfy both.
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
			// Destroys every Enemy-tagged object in the scene, including ones from other spawners.
			GameObject[] NewEnemy = GameObject.FindGameObjectsWithTag("Enemy");
			for(int i = 0; i < NewEnemy.Length; i++)
				Destroy(NewEnemy[i].gameObject);
			EnemyToMap = 0;
			EnemyToMap2 = 0;
			EnemyToMap3 = 0;
		}


		if (collision.gameObject.tag == "Enemy")
		{
			// An enemy that leaves the zone is moved back to a random spawn point of the first
			// group.
			int RandomNumber = UnityEngine.Random.Range(0, Resp.Length);
			collision.gameObject.transform.position = Resp[RandomNumber].transform.position;
		}

	}
	void RespMob ()
	{	
		if (EnemyToMap < MaxEnemy) //пока ммонстров на карте меньше чем задали то 
		{
			timeResp += Time.deltaTime; // отщитываем время 
			// The timer only advances while the group is below its cap, giving at most one spawn
			// every 3 seconds.
			if(timeResp >= 3.0f) //при определённом значении времени мы спавним монстра
			{
				int intEnemy = Random.Range(0,enemy.Length);
				int NewResp = Random.Range(0, Resp.Length);

				float randomZ;
				float dist = Random.Range(50, 60);
				randomZ = UnityEngine.Random.Range(0,360);

				// Spawned with this controller's rotation, not the rotation of the spawn point.
				Instantiate(enemy[intEnemy], Resp[NewResp].transform.position, transform.rotation);	
				EnemyToMap++; 
				timeResp = 0;
			}		
		}

	}
	void RespMob2 ()
	{	
		if (EnemyToMap2 < MaxEnemy2) //пока ммонстров на карте меньше чем задали то 
		{
			timeResp2 += Time.deltaTime; // отщитываем время 
			if(timeResp2 >= 3.0f) //при определённом значении времени мы спавним монстра
			{
				int intEnemy = Random.Range(0,enemy2.Length);
				int NewResp = Random.Range(0, Resp2.Length);

				float randomZ;
				float dist = Random.Range(50, 60);
				randomZ = UnityEngine.Random.Range(0,360);

				Instantiate(enemy2[intEnemy], Resp2[NewResp].transform.position, transform.rotation);	
				EnemyToMap2++; 
				timeResp2 = 0;
			}		
		}
	}

	void RespMob3 ()
	{	
		if (EnemyToMap3 < MaxEnemy3) //пока ммонстров на карте меньше чем задали то 
		{
			timeResp3 += Time.deltaTime; // отщитываем время 
			if(timeResp3 >= 3.0f) //при определённом значении времени мы спавним монстра
			{
				int intEnemy = Random.Range(0,enemy3.Length);
				int NewResp = Random.Range(0, Resp3.Length);

				float randomZ;
				float dist = Random.Range(50, 60);
				randomZ = UnityEngine.Random.Range(0,360);

				Instantiate(enemy3[intEnemy], Resp3[NewResp].transform.position, transform.rotation);	
				EnemyToMap3++; 
				timeResp3 = 0;
			}		
		}

	}

	/// <summary>
	/// Lowers only EnemyToMap, so kills never free slots in the second or third group.
	/// </summary>
	public void KilledEnemy(){//при убийстве врага
		 EnemyToMap--;//То отнимаем одного врага 
		}
}
