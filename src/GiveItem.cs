using UnityEngine;

/// <summary>
/// Pickup that sends nameItem and countItem to the touching player through the AddItem RPC.
/// </summary>
public class GiveItem : Photon.MonoBehaviour {
    public GameObject[] Sound;
    public int nameItem;
    public int countItem;
    public string itemName;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }
    void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.tag == "Player") {

			int intSound = Random.Range(0, Sound.Length);
			GameObject sound = Instantiate(Sound[intSound], transform.position, transform.rotation);
			Destroy(sound, 2);

			PhotonView theMM = other.gameObject.GetComponent<PhotonView>();
			// The player object must carry a PhotonView; if GetComponent returns null, this line
			// throws. Only the touching player's own client sends the item, so it is given once.
			if (theMM.isMine) {
				theMM.RPC("AddItem", PhotonTargets.All, nameItem, countItem);
			}
			PhotonNetwork.Destroy(gameObject); 
		}
	
	}
}
