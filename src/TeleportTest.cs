/*
 * Moves any object tagged Player that enters this trigger to the position of the _go transform.
 */
using UnityEngine;

public class TeleportTest : MonoBehaviour
{
    [SerializeField] private Transform _go;
    
    private void OnTriggerEnter2D(Collider2D collision) {
	    if (collision.gameObject.tag == ("Player")) {
	        collision.gameObject.transform.position = _go.position;
	    }
    }

}
