/*
 * Trigger that sends a player using skill 1 to another scene: it hides the player object,
 * disconnects from Photon, waits half a second, shows the loading panel and loads GoScene, while
 * other skills get a text hint instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts.UI;

namespace Assets.Scripts.AllMaps
{
    public class TeleportGoFlor : Photon.PunBehaviour
    {
        public string GoScene;


        IEnumerator OnTriggerEnter2D(Collider2D other)
        {
            // Only colliders that carry UseSkill react; other objects entering the trigger are
            // ignored.
            UseSkill UseSkill = other.GetComponent<UseSkill>();
            if (UseSkill)
            {
                if (UseSkill.Skills == 1)
                {
                    other.GetComponentInParent<PlayerController>().gameObject.SetActive(false);
                    PhotonNetwork.Disconnect();
                    yield return new WaitForSeconds(0.5f);
                    FindObjectOfType<UIButtonManager>().LoadPanel.SetActive(true);
                    SceneManager.LoadScene(GoScene);
                }
                else
                {
                    FindObjectOfType<TextPanel>().TextSend("You need a pick axe", Color.red);
                }
            }

        }
    }
}
