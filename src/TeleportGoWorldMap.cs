/*
 * Sends the player to the scene named by ClientServer.WorldMap. The trigger path first fades the
 * camera vignette up in 0.1 steps until it reaches 0.9 and then sets it to 1. It then shows the
 * loading panel, removes the local player's networked objects, disconnects and loads the scene
 * after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.UI;
using Assets.Scripts.AllMaps;

public class TeleportGoWorldMap : Photon.MonoBehaviour
{
    public VignetteAndChromaticAberration CameraEffect;

    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            CameraEffect = other.GetComponent<PlayerController>().Camera.GetComponent<VignetteAndChromaticAberration>();
            while (true)
            {
                yield return new WaitForSeconds(0.1f);
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity += 0.1f;
                if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity >= 0.9)
                {
                    CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 1;
                    break;
                }
            }

            FindObjectOfType<UIButtonManager>().LoadPanel.SetActive(true);
            PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player.ID);
            PhotonNetwork.Disconnect();
            yield return new WaitForSeconds(0.5f);
            SceneManager.LoadScene(FindObjectOfType<ClientServer>().WorldMap);
        }
    }
    /// <summary>
    /// GoMap skips the fade, the loading panel and the object cleanup, and loads at once after
    /// starting the disconnect.
    /// </summary>
    public void GoMap()
    {
        PhotonNetwork.Disconnect();
        SceneManager.LoadScene(FindObjectOfType<ClientServer>().WorldMap);
    }
}
