/*
 * Four seconds after start, the master client tells every client to spawn. Only the owner of this
 * PhotonView then instantiates the "QuestMob/" prefab named after enemy as a scene object at this
 * spawner, and parents it here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RespNoResurrection : Photon.MonoBehaviour
{
    private object[] obj;

    public GameObject   enemy;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartResp());
    }

    private IEnumerator StartResp()
    {
        yield return new WaitForSeconds(4);
        if (PhotonNetwork.player.IsMasterClient)
        {
            photonView.RPC("StartRespMob", PhotonTargets.All);
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    [PunRPC]
    public void StartRespMob()
    {
        if (photonView.isMine)
        {
            GameObject enemyMob = PhotonNetwork.InstantiateSceneObject("QuestMob/" + enemy.name, transform.position, transform.rotation, 0, obj);
            enemyMob.transform.parent = gameObject.transform;
        }
    }



}
