/*
 * Cave entrance or exit warp that fades the player's camera vignette up to 1, activates newMap on
 * all clients, moves the player to warpTarget, fades back down and asks all clients to hide the
 * old map. Unlike Warp, it can switch location music through MusicManager when SoundMap is
 * non-zero and it does not freeze the player. The fade ends at 0.85 when entering a cave and at 0
 * when exitCave is set. Each fade moves in 0.1 steps every 0.1 s until it crosses a threshold,
 * then snaps to its final value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.UI;

namespace Assets.Scripts.AllMaps
{
    public class WarpCaveTrue : Photon.MonoBehaviour
    {
        public int SoundMap;

        public VignetteAndChromaticAberration CameraEffect;

        public GameObject oldMap;
        public GameObject newMap;

        public Transform warpTarget;

        public bool exitCave;

        IEnumerator OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.tag == "Player")
            {
                // A SoundMap of 0 leaves the current music playing.
                if (SoundMap != 0)
                {
                    FindObjectOfType<MusicManager>().MusicLocation1(SoundMap);
                }

                CameraEffect = other.GetComponent<PlayerController>().Camera.GetComponent<VignetteAndChromaticAberration>();
                // Both fade-in branches run the same loop; exitCave changes only the fade-out.
                if (!exitCave)
                {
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
                }
                else if (exitCave)
                {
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
                }             

                photonView.RPC("NewMapTrue", PhotonTargets.All);

                other.gameObject.transform.position = warpTarget.position;

                // Entering a cave leaves a strong vignette: from 1 the value drops 0.1 per step
                // until it is at or below 0.8, then it is set to 0.85, so the view stays heavily
                // vignetted inside.
                if (!exitCave)
                {
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity -= 0.1f;
                        if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity <= 0.8)
                        {
                            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0.85f;
                            break;
                        }
                    }
                }
                else
                {
                    // Exiting clears the effect: the loop stops at or below 0.1 and sets 0, about
                    // nine to ten steps down from 1.
                    while (true)
                    {
                        yield return new WaitForSeconds(0.1f);
                        CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity -= 0.1f;
                        if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity <= 0.1)
                        {
                            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0;
                            break;
                        }
                    }
                }

                photonView.RPC("OldMapFalse", PhotonTargets.All);
            }
        }

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {

        }

        [PunRPC]
        public void NewMapTrue()
        {
            if (oldMap != newMap)
            {
                newMap.SetActive(true);
            }
        }

        [PunRPC]
        public void OldMapFalse()
        {
            // The old map is hidden only when it differs from newMap and its BoundsMap child
            // reports a PlayerToMap of 0.
            if (oldMap != newMap && oldMap.GetComponentInChildren<BoundsMap>().PlayerToMap == 0)
            {
                oldMap.SetActive(false);
            }
        }
    }
}
