/*
 * Makes this object trail the local networked player. Once it finds a Player-tagged object whose
 * PhotonView reports isMine, it eases each frame toward that player's position, with each axis
 * scaled and offset and z fixed at 0.
 */
using UnityEngine;

public class FogOfWarPlayer : MonoBehaviour
{
    public GameObject followTarget;
    Vector3 targetPos;
    public float moveSpeed;
    public float xUmnoj, xMinus, yUmnoj, yMinus;

    GameObject localPlayer;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (followTarget != null)
        {
            // For example, x = 10 with xUmnoj 2 and xMinus 3 gives a target x of 17.
            targetPos = new Vector3(followTarget.transform.position.x * xUmnoj - xMinus, followTarget.transform.position.y * yUmnoj - yMinus, 0);
            // Each frame closes the fraction moveSpeed × deltaTime of the remaining gap. For
            // example, 5 × 0.02 closes 10%; a factor above 1 is clamped, so the object snaps to
            // the target.
            transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);
        }
        // Retries the tag search every frame until the local player exists.
        if (followTarget == null)
        {
            foreach (GameObject player in GameObject.FindGameObjectsWithTag("Player"))
            {
                // If several tagged objects report isMine, the last one found is kept.
                if (player.GetComponent<PhotonView>().isMine)
                {
                    localPlayer = player;
                }
            }
            if (localPlayer != null)
            {
                followTarget = localPlayer;
            }
        }
    }
}
