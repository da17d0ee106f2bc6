/*
 * Makes a minimap camera follow its target smoothly, falling back to an Arrow-tagged object when
 * no target is set, and sizes the orthographic view from screen height.
 */
using UnityEngine;

public class miniCameraScript : MonoBehaviour {
    public Transform MiniMapTarget;

    [SerializeField] private float speed = 6f;

    [SerializeField] private float distance = -50.0f;
    private Camera mycam;
    private GameObject arrow;


    // Use this for initialization
    void Start () {
        mycam = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        if (MiniMapTarget) {
            var newCamPos = MiniMapTarget.position;
            // distance is negative, so by default the camera sits at z = 50.
            newCamPos.z = -distance;
            // Lerp by speed times deltaTime closes about 10% of the gap per frame at 60 fps with a
            // speed of 6.
            transform.position =
                Vector3.Lerp(transform.position, newCamPos, speed * Time.deltaTime);
        }

        if (!MiniMapTarget) {
            arrow = GameObject.FindWithTag("Arrow");
            if (arrow != null) {
                MiniMapTarget = GameObject.FindWithTag("Arrow").transform;
            }
        }
    }

    void LateUpdate() {
        // Orthographic size is half the view height in world units: on a 1080-pixel-high screen it
        // is 1080 / 20 / 4 = 13.5.
        mycam.orthographicSize = (Screen.height / 20f / 4f);
    }
}
