using UnityEngine;

public class InfinityDel : MonoBehaviour {

    public GameObject deltrigger;
    public GameObject show1;
    public GameObject show2;
    public GameObject show3;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Any collider entering, not only a player, hides deltrigger and shows the three linked
    /// objects.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        deltrigger.SetActive(false);

        show1.SetActive(true);
        show2.SetActive(true);
        show3.SetActive(true);
    }
}
