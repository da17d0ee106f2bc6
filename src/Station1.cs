/*
 * Marks a station area. When a Player-tagged collider enters, it shows the SpaceUI button and
 * copies this station's levelToLoad2, exisPoint, xMap and yMap onto the ButtonDown on the object
 * tagged Down; leaving hides the button. Each entry overwrites those values, so the last station
 * entered wins.
 */
using UnityEngine;
using Assets.Scripts.UI;



public class Station1 : MonoBehaviour
{
    public string[] levelToLoad2;
    public string exisPoint;

    public float xMap;
    public float yMap;

    PlayerController thePlayer;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            SpaceUI a = (SpaceUI)FindObjectOfType(typeof(SpaceUI));
            if (a)
            {
                a.ShowButton();

                // Needs an object tagged Down with a ButtonDown whenever a SpaceUI exists.
                ButtonDown b = GameObject.FindWithTag("Down").GetComponent<ButtonDown>();
                b.xMap = xMap;
                b.yMap = yMap;
                b.levelToLoad2 = levelToLoad2;
                b.exisPoint = exisPoint;

            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {

            SpaceUI a = (SpaceUI)FindObjectOfType(typeof(SpaceUI));
            if (a)
            {
                a.FalseButton();

            }
        }
    }
}
