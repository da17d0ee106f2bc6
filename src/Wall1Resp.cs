/*
 * Respawns an enemy under this object: KillWall waits timeResp seconds and calls StartRespMob on
 * all clients, and only the owner then creates a scene object from the enemy prefab's name and
 * parents it here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wall1Resp : Photon.MonoBehaviour
{
    public GameObject enemy;
    private object[] obj;
    public float timeResp = 15;

    void Start()
    {

    }

    public IEnumerator KillWall()
    {
        yield return new WaitForSeconds(timeResp);
        photonView.RPC("StartRespMob", PhotonTargets.All);
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    [PunRPC]
    public void StartRespMob()
    {
        if (photonView.isMine)
        {
            var instance = PhotonNetwork.InstantiateSceneObject(enemy.name, transform.position, transform.rotation, 0, obj);
            // The parent is set only on the owner's client.
            instance.transform.parent = gameObject.transform;
        }
    }
}
