/*
 * Moves the camera smoothly toward a followed object and keeps its view inside a BoxCollider2D.
 * With no target, Update adopts the locally owned Player-tagged object, hands it this camera
 * object and takes its Bounds collider if no box is set. The box corners are copied when it is
 * set, so refreshBounds is needed after the box moves or resizes.
 */
using UnityEngine;

namespace Assets.Scripts.UI
{
    public class CameraController : MonoBehaviour
    {
        public bool BoundsTrueFalse;
        public GameObject followTarget;
        private Vector3 targetPos;
        public float moveSpeed;
        public BoxCollider2D boundBox;
        private Vector3 minBounds;
        private Vector3 maxBounds;


        private Camera theCamera;
        private float halfHeight;
        private float halfWidth;

        GameObject localPlayer;

        // Use this for initialization
        void Start()
        {
            if (boundBox != null)
            {
                minBounds = boundBox.bounds.min;
                maxBounds = boundBox.bounds.max;
            }

            theCamera = GetComponent<Camera>();
            halfHeight = theCamera.orthographicSize;
            // These are the half extents of the orthographic view in world units. With
            // orthographicSize 5 on a 1920x1080 screen, halfHeight is 5 and halfWidth is 5 * 1920
            // / 1080, about 8.89.
            halfWidth = halfHeight * Screen.width / Screen.height;

        }

        // Update is called once per frame
        void Update()
        {
            if (followTarget != null)
            {
                targetPos = new Vector3(followTarget.transform.position.x, followTarget.transform.position.y, -10f);
                // The Lerp factor moveSpeed * deltaTime is the share of the remaining gap covered
                // each frame: 5 * 0.02 = 0.1 moves the camera 10% closer, and a factor of 1 or
                // more snaps it to the target.
                transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);

            }
            // The local player may spawn later over the network, so the search repeats every frame
            // until it is found; other users' players are passed over.
            if (followTarget == null)
            {
                foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
                {
                    // If several tagged objects are owned locally, the last one found is kept.
                    if (player.GetComponent<PhotonView>().isMine)
                    {
                        this.localPlayer = player;
                    }
                }
                if(this.localPlayer != null)
                {
                followTarget = this.localPlayer;
                if (followTarget.GetComponent<PlayerController>() != null)
                {
                    followTarget.GetComponent<PlayerController>().Camera = this.gameObject;
                }
                }
            }
            if (boundBox == null && followTarget != null)
            {
                // This repeats each frame until a box is set, and the target must have a
                // PlayerController.
                if (followTarget.GetComponent<PlayerController>().Bounds != null)
                {
                    SetBounds(followTarget.GetComponent<PlayerController>().Bounds);
                }
            }

            if (boundBox != null)
            {
                // Clamps the camera centre so the view edges stay inside the box. For a box
                // spanning x 0 to 40 with halfWidth 8.89, x stays between 8.89 and 31.11.
                float clampedX = Mathf.Clamp(transform.position.x, minBounds.x + halfWidth, maxBounds.x - halfWidth);
                float clampedY = Mathf.Clamp(transform.position.y, minBounds.y + halfHeight, maxBounds.y - halfHeight);

                transform.position = new Vector3(clampedX, clampedY, transform.position.z);

            }
        }

        public void SetBounds(BoxCollider2D newBounds)
        {
            boundBox = newBounds;
            minBounds = boundBox.bounds.min;
            maxBounds = boundBox.bounds.max;

        }
        public void refreshBounds()
        {
            minBounds = boundBox.bounds.min;
            maxBounds = boundBox.bounds.max;
        }
    }
}
