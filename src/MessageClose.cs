/*
 * Hides Panel1 and this object on the frame the left mouse button is released.
 */
using UnityEngine;

public class MessageClose : MonoBehaviour
{
    public GameObject Panel1;
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Mouse0))
        {
            Panel1.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
