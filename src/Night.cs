/*
 * A 2D trigger that sets the vignette intensity on the camera of a Player-tagged object entering
 * it: 0.85 when trueFalse is false and 0 when it is true. Nothing here resets the value when the
 * player leaves.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Night : MonoBehaviour
{
    public VignetteAndChromaticAberration CameraEffect;

    public bool trueFalse;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The entering object needs a PlayerController whose Camera carries
            // VignetteAndChromaticAberration. The component found replaces any value of
            // CameraEffect set in the inspector.
            CameraEffect = collision.GetComponent<PlayerController>().Camera.GetComponent<VignetteAndChromaticAberration>();
            if (trueFalse == false)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0.85f;
            }
            if (trueFalse == true)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0f;
            }
        }
    }
}
