/*
 * Trigger that sends a player to GoScene: it stores _numberResp in ClientServer.NumberResp,
 * removes the local player's networked objects and disconnects, then after half a second shows the
 * loading panel and loads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.UI;

public class TeleportGoScene : Photon.PunBehaviour
{
    public string GoScene;

    [SerializeField]
    private int _numberResp;

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // This is a static value, so it outlives the scene load.
            Assets.Scripts.AllMaps.ClientServer.NumberResp = _numberResp;
            PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player.ID);
            PhotonNetwork.Disconnect();
            yield return new WaitForSeconds(0.5f);
            FindObjectOfType<UIButtonManager>().LoadPanel.SetActive(true);
            SceneManager.LoadScene(GoScene);
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }
}
