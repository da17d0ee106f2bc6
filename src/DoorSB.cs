/*
 * Hides Door when a Player-tagged collider enters this trigger and shows it on exit, playing
 * _soundDoor each time. Any exit shows the door even if another player is still inside.
 */
using Assets.Scripts.UI;
using UnityEngine;

public class DoorSB : MonoBehaviour
{
    [SerializeField] private AudioSource _soundDoor;
    public GameObject Door;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Door.SetActive(false);
            _soundDoor.Play();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Door.SetActive(true);
            _soundDoor.Play();
        }
    }
}
