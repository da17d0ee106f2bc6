using UnityEngine;

/// <summary>
/// Map ship that blinks and moves by joystick.
/// </summary>
public class MapPlayerScript : MonoBehaviour
 {

    public float playerSpeed = 2f;

    private SpriteRenderer playerColor;
    private float time;
    private Rigidbody2D rbody;
    private float x;

    // Use this for initialization
    void Start ()
    {
        playerColor = GetComponent<SpriteRenderer>();
        rbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        
        // Invisible from 1 to 2 seconds, then visible again with the timer reset: a 2 second blink
        // cycle.
        if (time >= 1) {
            playerColor.color = new Color(1, 1, 1, 0f);

            if (time >= 2)
            {
                time = 0;
                playerColor.color = new Color(1, 1, 1, 1);
            }
        }
            
		Vector2 input = new Vector2 (CnControls.CnInputManager.GetAxisRaw ("Horizontal"), CnControls.CnInputManager.GetAxisRaw ("Vertical"));
		// A velocity is applied at every physics step, so speed holds at any frame rate.
		rbody.velocity = input * playerSpeed;

    }
}
