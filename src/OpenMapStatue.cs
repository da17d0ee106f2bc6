using Assets.Scripts.UI;
using UnityEngine;

public class OpenMapStatue : MonoBehaviour {
    public int level;
    public int mapNumber;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D (Collider2D collision){
		
		// Unlocks only when the colliding object is named exactly swing big.
		if (collision.gameObject.name == "swing big") { //если там присутствие игрока то тогда
			PlayerPrefs.SetInt("ii", level);
			// The key joins Word, level and mapNumber, so level 1 with map 2 writes Word12.
			PlayerPrefs.SetInt("Word" + PlayerPrefs.GetInt("ii") + mapNumber, 1);
			FindObjectOfType<TextPanel>().TextSend("New location is open");
		}		
	}
}
