/*
 * Moves the world-map player toward the point stored in player and sometimes starts a random
 * encounter. Start restores the saved x/y position from PlayerPrefs, which is 0,0 if nothing is
 * saved, and also makes it the target. Update moves the player while it is farther than
 * distanceStop from the target. It adds up the moving time and, every 2 seconds of it, rolls a
 * chance to run AnimMeting. AnimMeting freezes movement, flashes the sprite, saves the position
 * and loads the WarningWstretsa scene.
 */
using Assets.Scripts.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.WorldMap
{
    public class worldMapPlayerController : MonoBehaviour
    {

        public GameObject Loading;

        /// <summary>
        /// When true, no encounter rolls are made and the player only moves.
        /// </summary>
        public bool NoVstretsa;
        public string WarningWstretsa;

        /// <summary>
        /// Written by worldMapGoMap triggers and read by WorldMapController.bottonGo.
        /// </summary>
        public string goToMap;

        /// <summary>
        /// Destination point, written by ScreenClicker.
        /// </summary>
        public Vector3 player;

        /// <summary>
        /// Set by AnimMeting; once true, Update does nothing for the rest of the scene.
        /// </summary>
        bool stop;

        public Sprite PlayerSprite;

        float distance2;
        public float speed = 1.5f, rotSpeed = 90f;

        public float DistanceVstretsa;

        public int distanceNatsaloAtack = 5;
        /// <summary>
        /// Movement happens only beyond this distance. With the default 200, a target 150 units
        /// away produces no movement.
        /// </summary>
        public float distanceStop = 200;

        void Start()
        {
            UIButtonManager.WorldMapPosition = new Vector3(PlayerPrefs.GetFloat("PositionX"), PlayerPrefs.GetFloat("PositionY"));
            transform.position = UIButtonManager.WorldMapPosition;

            player = UIButtonManager.WorldMapPosition;

            StartCoroutine(trueLight());
        }
        void Update()
        {
            if (stop == true)
            {
                return;
            }

            float distancePlayer = Vector3.Distance(transform.position, player);

            if (distancePlayer < distanceStop)
            {
            }

            // A distance exactly equal to distanceStop also leaves the player still.
            if (distancePlayer > distanceStop)
            {
                Vector3 direction = player - transform.position;
                direction.Normalize();

                // The step is not clamped to the remaining distance. For example, 1.5 × 0.02 s
                // gives 0.03 units in that frame.
                float movementPlayer = speed * Time.deltaTime;
                transform.position = transform.position + (direction * movementPlayer);

                // What accumulates is seconds of movement, not distance covered.
                float DistancePlayerNoStop = Time.deltaTime;

                if (NoVstretsa == false)
                {
                    DistanceVstretsa += DistancePlayerNoStop;
                    if (DistanceVstretsa >= 2)
                    {

                        // Random.Range with ints excludes 4, so the value is 0 to 3 and an
                        // encounter has a 1-in-4 chance per roll. At 50 fps a roll happens about
                        // every 100 moving frames.
                        int Cheak = Random.Range(0, 4);
                        if (Cheak == 0)
                        {
                            StartCoroutine(AnimMeting());
                        }
                        // The counter resets whether or not the roll started an encounter.
                        DistanceVstretsa = 0;
                    }
                }
            }
        }
        IEnumerator trueLight()
        {
            yield return new WaitForSeconds(0.5f);
        }

        IEnumerator AnimMeting()
        {
            // Set before the first wait so Update stops moving the player and cannot start a
            // second AnimMeting.
            stop = true;

            GetComponent<SpriteRenderer>().sprite = PlayerSprite;

            yield return new WaitForSeconds(1);
            GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(1);
            GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1);
            GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(0.1f);

            // The position is saved so that this scene's Start places the player here again when
            // it loads.
            UIButtonManager.WorldMapPosition = FindObjectOfType<worldMapPlayerController>().gameObject.transform.position;

            PlayerPrefs.SetFloat("PositionX", UIButtonManager.WorldMapPosition.x);
            PlayerPrefs.SetFloat("PositionY", UIButtonManager.WorldMapPosition.y);

            Loading.SetActive(true);
            SceneManager.LoadScene(WarningWstretsa);
        }

    }
}
