/*
 * Applies laser hits to an enemy and handles its death: once health reaches zero it spawns a timed
 * explosion, reports the kill to the tagged GameController and drops one randomly chosen loot
 * prefab.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
	
	public int health = 2;
	public Transform explosion;
	public AudioClip hitSound;
	public GameObject[] Loot;
	public int loot1;
	public int loot2; 
	public int loot3;
	bool dead;
	void OnCollisionEnter2D (Collision2D theCollision) {
		if (theCollision.gameObject.tag.Contains("Laser"))
		{	
			LaserScript shot = theCollision.gameObject.GetComponent("LaserScript") as LaserScript;
			health -= shot.damage;
			Destroy(theCollision.gameObject);
			GetComponent<AudioSource>().PlayOneShot(hitSound);
		}
		// dead stops a second death while the Destroy call is still pending.
		if (health <= 0 && !dead) {
			dead = true;
			if(explosion){
				GameObject clone = Instantiate(explosion,transform.position,transform.rotation).gameObject;
				Destroy(clone,2);
			}
			Destroy(gameObject);
			GameController gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent("GameController") as GameController;
			gameController.KilledEnemy();
			// loot1 to loot3 are indices into Loot, and each is picked with equal odds.
			int[] numbers = new int[] {loot1, loot2, loot3};
			int random = UnityEngine.Random.Range(0, numbers.Length);
			Instantiate(Loot[numbers[random]], transform.position, transform.rotation);


		}	
	}
	public void dropItems() {

	}
}
