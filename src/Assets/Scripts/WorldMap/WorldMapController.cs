/*
 * Handles the go button. It blocks further click moves through stop and takes the scene name last
 * written by a trigger zone. It then saves the player position to UIButtonManager and PlayerPrefs,
 * shows the loading object and loads that scene.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.WorldMap
{
    public class WorldMapController : MonoBehaviour
    {
        public GameObject Loading;

        public bool stop;

        public string GoMap;

        public void bottonGo()
        {
            stop = true;
            GoMap = FindObjectOfType<worldMapPlayerController>().goToMap;
            UIButtonManager.WorldMapPosition = FindObjectOfType<worldMapPlayerController>().gameObject.transform.position;

            // Only x and y are saved; worldMapPlayerController.Start reads these two keys back.
            PlayerPrefs.SetFloat("PositionX", UIButtonManager.WorldMapPosition.x);
            PlayerPrefs.SetFloat("PositionY", UIButtonManager.WorldMapPosition.y);

            Loading.SetActive(true);
            SceneManager.LoadScene(GoMap);

        }
    }
}
