/*
 * Spawns a single enemy type, chosen once in Start, when a player enters this trigger. After
 * timeResp seconds the master client issues MaxEnemy StartRespMob RPCs, and the view owner creates
 * each mob at a random point inside one of the Resp colliders and tracks it in delMob. KilledEnemy
 * marks the area active once the count reaches zero, which blocks later spawning. When the
 * master's player count drops to zero, the tracked mobs are destroyed.
 */
using Assets.Scripts.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MineSpawn : Photon.MonoBehaviour {

    public bool active;
    public int playerToCollider;

    object[] obj;
    public GameObject[] enemy; //массив врагов для спавна
    public Collider2D[] Resp; //Координаты спавна

    public int MaxEnemy; //сколько монстров будет респиться
    public bool resp;
    public int EnemyToMap; //наша переменая на карте 
    int EnemyResp;
    int RandomResp;
    public List<GameObject> delMob = new List<GameObject>();

    public float timeResp = 1.0f;
    void Start() {
        EnemyResp = Random.Range(0, enemy.Length);
    }


    void OnTriggerEnter2D (Collider2D collision) {

		PlayerController player = collision.GetComponent <PlayerController> ();
		// active blocks respawning after the area is cleared, and playerToCollider counts the
		// players inside.
		if (player && !active) {
			resp = true;
			StartCoroutine ("RespUpdate");
			playerToCollider++;
		}
	}

	void OnTriggerExit2D (Collider2D collision)
    {
		PlayerController player = collision.GetComponent<PlayerController>();
		// Only the master client decrements the count and runs the teardown.
		if (player && !active && PhotonNetwork.player.IsMasterClient) {
			playerToCollider--;
			if (playerToCollider <= 0)
			{
				resp = false;
				StopCoroutine ("RespUpdate");
				photonView.RPC ("DestroyGameObject1", PhotonTargets.All);
				EnemyToMap = 0;
				delMob.Clear ();
			}
		}	
    }

    public void KilledEnemy ()
    {//при убийстве врага

		if (photonView.isMine)
		{
			EnemyToMap--;//То отнимаем одного врага 
			// Iterates backwards so RemoveAt doesn't shift entries not yet checked; this drops
			// mobs that are already destroyed.
			for(int i = delMob.Count - 1; i >= 0; i--)
			{
				if (delMob[i] == null)
				{
					delMob.RemoveAt (i);
				}
			}
			if(EnemyToMap == 0)
			{
				active = true;
				StopCoroutine ("RespUpdate");
			}
		}
    }

    IEnumerator RespUpdate ()
    {
		yield return new WaitForSeconds (timeResp);
		if (PhotonNetwork.player.IsMasterClient) {
			// Each iteration picks its own spawn area, so MaxEnemy 3 with two Resp colliders may
			// put all three mobs in one area.
			for (int i = 0; i < MaxEnemy; i++) {
				RandomResp = Random.Range (0, Resp.Length);
				photonView.RPC ("StartRespMob", PhotonTargets.All, RandomResp);
			}
		}
            
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }

    [PunRPC]
    public void StartRespMob (int RandomResp2)
    {
		if (photonView.isMine)
		{
			// Picks a random point within the collider's axis-aligned bounding box, which can fall
			// outside a non-rectangular collider's shape.
			Vector3 NewResp = new Vector3 (Random.Range (Resp[RandomResp2].bounds.min.x, Resp[RandomResp2].bounds.max.x),
									   Random.Range (Resp[RandomResp2].bounds.min.y, Resp[RandomResp2].bounds.max.y));

			GameObject CloneEnemy = PhotonNetwork.InstantiateSceneObject (enemy[EnemyResp].name, NewResp, transform.rotation, 0, obj);
			delMob.Add (CloneEnemy);
			EnemyToMap++;
			CloneEnemy.GetComponent<SpriteRenderer> ().sortingLayerName = "Default";
			CloneEnemy.GetComponent<SpriteRenderer> ().sortingOrder = (-2);
		}
    }
     
    [PunRPC]
    public void DestroyGameObject1 ()
	{
		if (photonView.isMine)
		{
			for(int i = delMob.Count - 1; i >= 0; i--)
			{
				if(delMob[i] != null)
					PhotonNetwork.Destroy (delMob[i]);
				if (delMob[i] == null)
				{
					delMob.RemoveAt (i);
				}
			}
		}
    }
}
