/*
 * Closes UkazatelPanel with a click sound when the left mouse button is released.
 */
using UnityEngine;

public class MessageOne : MonoBehaviour
{
    public GameObject UkazatelPanel;
    public GameObject Sound;
    void Start()
    {
        
    }

    
    void Update()
    {
        // The panel is hidden in the same step, so each showing of the panel gives one sound for
        // one click.
        if (UkazatelPanel.activeSelf && Input.GetKeyUp(KeyCode.Mouse0))
        {
            GameObject sound = Instantiate(Sound, transform.position, transform.rotation);
            Destroy(sound, 1);
            UkazatelPanel.SetActive(false);
        }
        
    }
}
