/*
 * Shows the text "Miss" and moves it upward by moveSpeed units per second, scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingNumbersMiss : MonoBehaviour
{

    public float moveSpeed;
    public Text displayNumber;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The body is empty, so it writes and reads nothing.
    /// </summary>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
    }

    // Update is called once per frame
    void Update()
    {
        displayNumber.text = "Miss";

        transform.position = new Vector3(transform.position.x, transform.position.y + (moveSpeed * Time.deltaTime), transform.position.z);
    }
}
