/*
 * Sends chat text and emote choices from UI buttons over Photon RPCs. sendMessage posts the line
 * to every client through the PhotonView of the camera's follow target. It then shows the raw text
 * above the local player's object and starts a countdown that blanks that text about five seconds
 * after the last message. The Smile methods send an emote number from 1 to 5 through the same
 * local player object, which is found by scanning statsPlayer components for one whose PhotonView
 * isMine and is then cached in Player_.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Assets.Scripts.UI
{
    public class ChatSmile : Photon.MonoBehaviour
    {
        /// <summary>
        /// Seconds left before the text over the player is cleared; each message resets it to 5.
        /// </summary>
        float timeDel;
        /// <summary>
        /// True while DelTest is running, so a new message only resets timeDel instead of starting
        /// a second countdown.
        /// </summary>
        bool timeDeL;

        [SerializeField] private CameraController _photonView2;

        private PhotonView _photonView2use;

        public InputField TextInput;
        public GameObject PanelSmile;
        int Smile;
        int IDp;
        public GameObject PanelChat;
        object[] obj;

        float wait;
        int IDPlayer;

        public GameObject Player_;

        public void sendMessage()
        {
            if (_photonView2use == null)
            {
                // Looked up on the first send, so the CameraController must already have found its
                // follow target in its own Update.
                _photonView2use = _photonView2.followTarget.GetComponent<PhotonView>();
            }
           

            // Sent to all clients as the Photon player name, a colon and a space, then the typed
            // text.
            _photonView2use.RPC("TextShow", PhotonTargets.All, PhotonNetwork.playerName + ": " + TextInput.text);

            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                // If more than one locally owned statsPlayer exists, each one gets the RPC and the
                // last one is cached.
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                       
                        Player_ = objs[i].gameObject;
                        Player_.gameObject.GetComponent<PhotonView>().RPC("TextShowPlayer", PhotonTargets.All, TextInput.text);

                    }
                }

            }

            else if (Player_ != null)
            {
                Player_.gameObject.GetComponent<PhotonView>().RPC("TextShowPlayer", PhotonTargets.All, TextInput.text);

            }
            // Clearing the field and resetting the timer after both RPCs means every message
            // restarts the five-second window.
            TextInput.text = string.Empty;
            timeDel = 5;
            if(timeDeL == false)
            {
                StartCoroutine(DelTest());
            }
           
        }

        /// <summary>
        /// Counts timeDel down once per second. When it reaches 0, it sends an empty string to
        /// blank the player's text and clears timeDeL. With timeDel at 5 and no new message, this
        /// happens about five seconds after the send; a message at second 3 pushes it back to about
        /// eight.
        /// </summary>
        IEnumerator DelTest()
        {
            timeDeL = true;

            while (true)
            {
                yield return new WaitForSeconds(1);
                timeDel -= 1;
                if (timeDel <= 0)
                {
                    Player_.gameObject.GetComponent<PhotonView>().RPC("TextShowPlayer", PhotonTargets.All, string.Empty);
                    timeDeL = false;
                    break;
                }
            }
        }
        private void OnDisable()
        {

            if (Player_ != null)
            {
                // Tells all clients to remove this player's chat text when this component is
                // disabled. Nothing is sent if no local player object was ever found.
                Player_.gameObject.GetComponent<PhotonView>().RPC("TextShowPlayerDel", PhotonTargets.All);

            }
        }
        public void ClosePanel()
        {
            PanelChat.SetActive(false);
        }
        /// <summary>
        /// Toggles the emote panel, showing it when hidden and hiding it when shown.
        /// </summary>
        public void panelSmile()
        {
            if (!PanelSmile.activeSelf)
            {
                PanelSmile.SetActive(true);
            }
            else if (PanelSmile.activeSelf)
            {
                PanelSmile.SetActive(false);
            }
        }

        /// <summary>
        /// Closes the chat panel and sends SmileStart with emote 1 to all clients through the local
        /// player object, finding and caching that object first if needed. Smile2 to Smile5 do the
        /// same with 2 to 5. If no locally owned statsPlayer exists, nothing is sent and the panel
        /// stays open.
        /// </summary>
        public void Smile1()
        {
            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                       
                        Player_ = objs[i].gameObject;
                        PanelChat.SetActive(false);

                        Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 1);

                    }
                }

            }
            else if (Player_ != null)
            {
                PanelChat.SetActive(false);

                Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 1);
            }
        }
        public void Smile2()
        {
            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                       
                        Player_ = objs[i].gameObject;
                        PanelChat.SetActive(false);

                        Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 2);

                    }
                }

            }
            else if (Player_ != null)
            {
                PanelChat.SetActive(false);

                Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 2);
            }
        }

        public void Smile3()
        {
            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                       
                        Player_ = objs[i].gameObject;
                        PanelChat.SetActive(false);

                        Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 3);

                    }
                }

            }
            else if (Player_ != null)
            {
                PanelChat.SetActive(false);

                Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 3);
            }
        }

        public void Smile4()
        {
            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                        
                        Player_ = objs[i].gameObject;
                        PanelChat.SetActive(false);

                        Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 4);

                    }
                }

            }
            else if (Player_ != null)
            {
                PanelChat.SetActive(false);

                Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 4);
            }
        }

        public void Smile5()
        {
            if (Player_ == null)
            {
                statsPlayer[] objs = FindObjectsOfType<statsPlayer>();
                for (int i = 0; i < objs.Length; i++)
                {
                    if (objs[i].gameObject.GetComponent<PhotonView>().isMine)
                    {
                        
                        Player_ = objs[i].gameObject;
                        PanelChat.SetActive(false);

                        Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 5);

                    }
                }

            }
            else if (Player_ != null)
            {
                PanelChat.SetActive(false);

                Player_.gameObject.GetComponent<PhotonView>().RPC("SmileStart", PhotonTargets.All, 5);
            }
        }
    }
}
