/*
 * Keeps a player's copies in sync across Photon clients: the owner streams its position and six
 * animator values, and the other clients apply the values and slide the object toward each
 * received position. RPCs let any client spawn a networked emoji above this player or pass a chat
 * line to the local TextPanel.
 */
using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.UI
{
    [RequireComponent(typeof(PhotonView))]
    public class NetworkPlayer : Photon.MonoBehaviour
    {

        private Animator anim;
        private object[] obj;


        private Vector3 latestCorrectPos;
        private Vector3 onUpdatePos;
        private float fraction;
        private PlayerHealthManager health;

        void Awake()
        {
            // Both ends of the lerp begin at the spawn point, so remote copies stay still until
            // the first packet arrives.
            latestCorrectPos = transform.position;
            onUpdatePos = transform.position;
            anim = GetComponent<Animator>();
        }

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {
            // Values are written here in the same order that the reading branch reads and casts
            // them; adding, removing or reordering any of them on one side only breaks every later
            // cast.
            if (stream.isWriting)
            {
                stream.SendNext(transform.position);
                stream.SendNext(anim.GetBool("Attack"));
                stream.SendNext(anim.GetFloat("MoveX"));
                stream.SendNext(anim.GetFloat("MoveY"));
                stream.SendNext(anim.GetBool("PlayerMoving"));
                stream.SendNext(anim.GetFloat("LastMoveX"));
                stream.SendNext(anim.GetFloat("LastMoveY"));




            }
            else
            {
                // Each packet starts a new lerp from where the object is now toward the received
                // position, with fraction reset to 0.
                latestCorrectPos = (Vector3)stream.ReceiveNext();
                onUpdatePos = transform.localPosition;
                fraction = 0;
                anim.SetBool("Attack", (bool)stream.ReceiveNext());
                anim.SetFloat("MoveX", (float)stream.ReceiveNext());
                anim.SetFloat("MoveY", (float)stream.ReceiveNext());
                anim.SetBool("PlayerMoving", (bool)stream.ReceiveNext());
                anim.SetFloat("LastMoveX", (float)stream.ReceiveNext());
                anim.SetFloat("LastMoveY", (float)stream.ReceiveNext());


            }

        }


        void Update()
        {
            // The owner moves itself, so only remote copies are interpolated.
            if (photonView.isMine)

                return;

            // Fraction grows by nine per second, so each lerp finishes in about 0.11 s;
            // Vector3.Lerp clamps values above 1, so the object then holds the target until the
            // next packet.
            fraction = fraction + Time.deltaTime * 9;
            transform.localPosition = Vector3.Lerp(onUpdatePos, latestCorrectPos, fraction);

        }

        // Emoji's Sync
        [PunRPC]
        public void SmileStart(int SmileN, PhotonMessageInfo info)
        {


            // Only values 1 to 5 spawn a prefab, named Smile plus that number; any other value
            // does nothing.
            if (SmileN == 1)
            {
                var clone = PhotonNetwork.Instantiate("Smile1", transform.position,
                    transform.rotation, 0);

                clone.transform.parent = this.gameObject.transform;

                var posX = transform.position.x;
                var posY = transform.position.y;
                // The emoji is parented to the player so that it follows them, then placed 3 units
                // above the player's position.
                clone.GetComponent<Transform>().position = new Vector3(posX, posY + 3);
            }
            else if (SmileN == 2)
            {
                var clone = PhotonNetwork.Instantiate("Smile2", transform.position,
                    transform.rotation, 0);

                clone.transform.parent = this.gameObject.transform;

                var posX = transform.position.x;
                var posY = transform.position.y;
                clone.GetComponent<Transform>().position = new Vector3(posX, posY + 3);
            }
            else if (SmileN == 3)
            {
                var clone = PhotonNetwork.Instantiate("Smile3", transform.position,
                    transform.rotation, 0);

                clone.transform.parent = this.gameObject.transform;

                var posX = transform.position.x;
                var posY = transform.position.y;
                clone.GetComponent<Transform>().position = new Vector3(posX, posY + 3);
            }
            else if (SmileN == 4)
            {
                var clone = PhotonNetwork.Instantiate("Smile4", transform.position,
                    transform.rotation, 0);

                clone.transform.parent = this.gameObject.transform;

                var posX = transform.position.x;
                var posY = transform.position.y;
                clone.GetComponent<Transform>().position = new Vector3(posX, posY + 3);
            }
            else if (SmileN == 5)
            {
                var clone = PhotonNetwork.Instantiate("Smile5", transform.position,
                    transform.rotation, 0);

                clone.transform.parent = this.gameObject.transform;

                var posX = transform.position.x;
                var posY = transform.position.y;
                clone.GetComponent<Transform>().position = new Vector3(posX, posY + 3);
            }
        }
        //Emoji's Sync

        //Chat text show
        [PunRPC]
        public void TextShow(string TextInput1)
        {

          // Forwards the received text to the first TextPanel found in the scene.
          FindObjectOfType<TextPanel>().TextSend(TextInput1);

        }


    }
}
