using UnityEngine;

public class GraveTitle : MonoBehaviour
{

	public Sprite[] TitleGrave;
	int intTitle;
	// Use this for initialization
	void Start ()
	{
		// One sprite is picked at random on spawn, so TitleGrave must not be empty.
		intTitle = UnityEngine.Random.Range(0, TitleGrave.Length);
		GetComponent<SpriteRenderer>().sprite = TitleGrave[intTitle]; 
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
