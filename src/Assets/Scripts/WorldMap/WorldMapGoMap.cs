/*
 * A 2D trigger zone that sets the world-map player's goToMap to NameScene on entry and to QuitMap
 * on exit. WorldMapController.bottonGo then loads whichever name was written last.
 */
using UnityEngine;

namespace Assets.Scripts.WorldMap
{
    public class worldMapGoMap : MonoBehaviour
    {
        public string NameScene;
        public string QuitMap;

        public GameObject nameLokation;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.GetComponent<worldMapPlayerController>())
            {
                collision.GetComponent<worldMapPlayerController>().goToMap = NameScene;
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.GetComponent<worldMapPlayerController>())
            {
                collision.GetComponent<worldMapPlayerController>().goToMap = QuitMap;
            }
        }

    }
}
