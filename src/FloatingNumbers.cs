/*
 * Shows a damage number drifting up at moveSpeed units per second, and Photon serialization sends
 * the owner's value to the other clients.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingNumbers : Photon.MonoBehaviour
{
    public float moveSpeed;
    public int damageNumber;
    public Text displayNumber;

    // Use this for initialization
    void Start()
    {
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(damageNumber);
        }
        else
        {
            // The cast must match the int that SendNext writes.
            damageNumber = (int)stream.ReceiveNext();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The text is redrawn every frame, so a value received later still appears.
        displayNumber.text = string.Empty + damageNumber;

        transform.position = new Vector3(transform.position.x, transform.position.y + (moveSpeed * Time.deltaTime), transform.position.z);
    }
}
