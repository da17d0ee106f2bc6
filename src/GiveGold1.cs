/*
 * Gold pickup: a Player-tagged collider entering it plays a random sound for two seconds and rolls
 * an amount. If the player's view is locally owned or belongs to the scene, it sends the amount to
 * all clients through the AddMonney RPC, then network-destroys the pickup.
 */
using UnityEngine;

public class GiveGold1 : Photon.MonoBehaviour {
    public GameObject[] Sound;
    public int MinValue;
    public int MaxValue;
    public int value; 
    public Inventory theMM;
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

			// Random.Range with ints excludes MaxValue, so Min 5 and Max 10 give 5 to 9.
			value = Random.Range (MinValue, MaxValue);

			PhotonView theMM = other.gameObject.GetComponent<PhotonView>();
			if (theMM != null) {
				if (theMM.isMine || theMM.isSceneView) {
					theMM.RPC ("AddMonney", PhotonTargets.All, value);
				}
			}
			PhotonNetwork.Destroy (gameObject);
		}
	}
    [PunRPC]
    public void DestroyGameObject()
    {
        PhotonNetwork.Destroy(gameObject);
    }
}
