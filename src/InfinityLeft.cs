/*
 * When a collider whose name contains "Player" enters, it disables deltrigger and spawns the next
 * map chunk 30 units left of MapPosition, numbered one above this chunk. It then destroys the
 * InfinityMap-tagged chunk numbered five below it.
 */
using UnityEngine;

public class InfinityLeft : MonoBehaviour {
    
    public GameObject deltrigger;
    public GameObject show1;
    public GameObject show2;
    public GameObject show3;
    public InfinityNumberMap InfinityNumberMap;
    public int NumberMap;
    public GameObject Map;
    public Transform MapPosition;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D collision)
    {
		if (collision.gameObject.name.Contains("Player")){
			deltrigger.SetActive (false);
			GameObject CloneMap = Instantiate (Map, new Vector2 (MapPosition.transform.position.x - 30, MapPosition.transform.position.y), transform.rotation);
			CloneMap.GetComponent<InfinityNumberMap> ().NumberMap = InfinityNumberMap.NumberMap + 1; 
			GameObject[] NewMapTag = GameObject.FindGameObjectsWithTag ("InfinityMap");
			for (int i = 0; i < NewMapTag.Length; i++){
				// For example, from chunk 12 this creates chunk 13 and removes chunk 7, while
				// chunks with other numbers stay.
				if(NewMapTag[i].GetComponent<InfinityNumberMap>().NumberMap == InfinityNumberMap.NumberMap - 5){
					Destroy (NewMapTag[i].gameObject);
				}
			}
		}
    }

}
