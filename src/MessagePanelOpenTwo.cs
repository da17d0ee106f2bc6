/*
 * On left mouse release, shows Panel1 and hides this object, which also stops this Update from
 * running.
 */
using UnityEngine;

public class MessagePanelOpenTwo : MonoBehaviour
{
    public GameObject Panel1;
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            Panel1.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
