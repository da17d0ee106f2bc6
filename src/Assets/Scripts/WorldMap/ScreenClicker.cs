/*
 * On each Fire1 press, casts a ray from the main camera through the mouse position against 3D
 * colliders. After a 0.1 s delay it makes the hit point the world-map player's destination, unless
 * WorldMapController.stop is set by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.WorldMap
{

    public class ScreenClicker : MonoBehaviour
    {
        public WorldMapController stop;
        void Update()
        {
            if (Input.GetButtonDown("Fire1"))
            {
                Clicked();
            }

        }
        void Clicked()
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();

            if (Physics.Raycast(ray, out hit))
            {
                StartCoroutine(pause(hit));
            }

        }

        IEnumerator pause(RaycastHit hit)
        {
            yield return new WaitForSeconds(0.1f);
            // The check runs after the wait, so a click that led to bottonGo setting stop does not
            // move the player while the scene loads.
            if (stop.stop == false)
            {
                FindObjectOfType<worldMapPlayerController>().player = hit.point;
                yield break;
            }
        }
    }
}
