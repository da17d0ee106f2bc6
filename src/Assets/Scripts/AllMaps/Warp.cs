/*
 * Trigger that moves a player to warpTarget behind a vignette fade. The entering player is frozen,
 * and the camera's vignette intensity rises in nine 0.1 steps over about 0.9 s and is then set to
 * 1. Next, RPCs play the warp sound on all clients and activate newMap before the player is moved.
 * The fade then runs back down to 0, OldMapFalse may hide the old map, and movement is restored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.UI;

namespace Assets.Scripts.AllMaps
{
    public class Warp : Photon.MonoBehaviour
    {
        public int SoundMap;
        public GameObject Sound;

        public VignetteAndChromaticAberration CameraEffect;

        public GameObject oldMap;
        public GameObject newMap;


        public Transform warpTarget;

        IEnumerator OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == "Player")
            {
                CameraEffect = other.GetComponent<PlayerController>().Camera.GetComponent<VignetteAndChromaticAberration>();

                other.GetComponent<PlayerController>().canMove = false;

                for (int i = 0; i < 9; i++)
                {
                    yield return new WaitForSeconds(0.1f);
                    CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity += 0.1f;
                }

                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 1;

                PhotonView target = other.gameObject.GetComponent<PhotonView>();
                // WarpSound goes through the player's PhotonView, while the map RPCs go through
                // this object's view; the extra local sound spawns only on the player's own client
                // and is destroyed after 6 seconds.
                target.RPC("WarpSound", PhotonTargets.All, SoundMap);
                photonView.RPC("NewMapTrue", PhotonTargets.All);
                if (target.isMine && Sound != null)
                {
                    GameObject soundP = Instantiate(Sound, transform.position, transform.rotation);
                    Destroy(soundP, 6);
                }


                other.gameObject.transform.position = warpTarget.position;

                for (int i = 0; i < 9; i++)
                {
                    yield return new WaitForSeconds(0.1f);
                    CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity -= 0.1f;
                }

                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0;   

                photonView.RPC("OldMapFalse", PhotonTargets.All);
                other.GetComponent<PlayerController>().canMove = true;
            }
        }

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {

        }

        [PunRPC]
        public void NewMapTrue()
        {
            // When oldMap and newMap are the same object the warp stays within one map, and
            // neither map RPC changes anything.
            if (oldMap != newMap)
            {
                newMap.SetActive(true);
            }
        }

        [PunRPC]
        public void OldMapFalse()
        {
            // The old map is hidden only while its BoundsMap child reports a PlayerToMap of 0.
            if (oldMap != newMap && oldMap.GetComponentInChildren<BoundsMap>().PlayerToMap == 0)
            {
                oldMap.SetActive(false);
            }
        }
    }
}
