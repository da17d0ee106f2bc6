/*
 * Tracks how many players are inside a 2D trigger area and keeps that count in step across the
 * network through RPCs. When a player enters, the count goes up on every client, that player's
 * camera is limited to this area's box collider, and an optional area name is shown on the text
 * panel. When a player leaves, the count goes down. If it reaches zero, the linked Map object is
 * hidden after a two-second delay.
 */
using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.AllMaps
{
    public class BoundsMap : Photon.MonoBehaviour
    {
        [SerializeField]
        private string _nameField = null;
        [SerializeField]
        private bool _oneShow = false;
        /// <summary>
        /// Set after the first display, so the once-only mode shows the name a single time for this
        /// instance.
        /// </summary>
        private bool _isShow = false;
        public GameObject Map;
        public bool BoundsTrueFalse;
        /// <summary>
        /// Changed only through the two RPCs so that every client keeps the same count.
        /// </summary>
        public int PlayerToMap;
        private BoxCollider2D bounds;

        private void Start()
        {
            bounds = GetComponent<BoxCollider2D>();
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            PlayerController pc = collision.GetComponent<PlayerController>();
            if (pc)
            {
                photonView.RPC("PlayerToMapPlus", PhotonTargets.All);
                if (pc.Camera != null)
                {
                    CameraController camera = pc.Camera.GetComponent<CameraController>();
                    // Limits this player's camera to the box collider of this area.
                    camera.SetBounds(gameObject.GetComponent<BoxCollider2D>());
                }

                if (!string.IsNullOrEmpty(_nameField))
                {
                    // When _oneShow is false, the name appears only on the first entry; when it is
                    // true, the name appears on every entry.
                    if (_oneShow == false)
                    {
                        if (_isShow == false)
                        {
                            FindObjectOfType<TextPanel>().TextSend(_nameField, Color.gray);
                            _isShow = true;
                        }
                    }
                    else
                    {
                        FindObjectOfType<TextPanel>().TextSend(_nameField, Color.gray);
                    }
                }
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            PlayerController pc = collision.GetComponent<PlayerController>();
            if (pc)
            {
                photonView.RPC("PlayerToMapMinus", PhotonTargets.All);
                // Checked straight after the decrement RPC, so hiding is scheduled only when the
                // last player has left.
                if (PlayerToMap == 0)
                {
                    if (Map != null)
                    {
                        StartCoroutine(delObj());                     
                    }
                }
            }
        }

        System.Collections.IEnumerator delObj()
        {
            yield return new WaitForSeconds(2);
            // Checked again after the delay so that a player who re-enters within two seconds
            // keeps the map active: one player leaves (count 0), then re-enters (count 1), and
            // nothing is hidden.
            if (PlayerToMap == 0)
            {
                Map.SetActive(false);
            }
        }

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {

        }
        [PunRPC]
        public void PlayerToMapPlus()
        {
            PlayerToMap++;
        }

        [PunRPC]
        public void PlayerToMapMinus()
        {
            PlayerToMap--;
        }
    }
}
