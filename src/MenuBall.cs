using UnityEngine;

/// <summary>
/// Bounces off four walls named "Left", "Right", "Up" and "Down", steering by where on the wall it
/// struck, the way a pong ball leaves a racket.
/// </summary>
public class MenuBall : MonoBehaviour {
    public float speed;
    public Vector2 size;
    public Vector2 respManny;
    public GameObject Attack;

    /// <summary>
    /// Gives -0.5 at the wall's bottom edge, 0 at its centre and 0.5 at its top, because the offset
    /// is divided by the full height. Example: offset 1, height 4 gives 0.25.
    /// </summary>
    private float hitFactor(Vector2 ballPos, Vector2 racketPos,
                     float racketHeight) {
        // ascii art:
        // ||  1 <- at the top of the racket
        // ||
        // ||  0 <- at the middle of the racket
        // ||
        // || -1 <- at the bottom of the racket
        return (ballPos.y - racketPos.y) / racketHeight;
    }


    /// <summary>
    /// The same ratio on the x axis, used for the horizontal walls; the parameter keeps its racket
    /// name but is given the collider width.
    /// </summary>
    private float hitFactorx(Vector2 ballPos, Vector2 racketPos,
                 float racketHeight) {
        // ascii art:
        // ||  1 <- at the top of the racket
        // ||
        // ||  0 <- at the middle of the racket
        // ||
        // || -1 <- at the bottom of the racket
        return (ballPos.x - racketPos.x) / racketHeight;
    }

    /// <summary>
    /// Each branch sets velocity outright, so speed stays fixed after a bounce and only the
    /// direction changes.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col) {

        
        // Note: 'col' holds the collision information. If the
        // Ball collided with a racket, then:
        //   col.gameObject is the racket
        //   col.transform.position is the racket's position
        //   col.collider is the racket's collider

        // Hit the left Racket?
        if (col.gameObject.name == "Left") {
            // Calculate hit Factor
            float y = hitFactor(transform.position,
                                    col.transform.position,
                                    col.collider.bounds.size.y);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(1, y).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }

        // Hit the right Racket?
        if (col.gameObject.name == "Right") {
            // Calculate hit Factor
            float y = hitFactor(transform.position,
                                    col.transform.position,
                                    col.collider.bounds.size.y);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(-1, y).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }
        // The "Up" wall sends the ball downward (y = -1) and "Down" sends it upward, so the x hit
        // factor picks the side.
        if (col.gameObject.name == "Up") {

            // Calculate hit Factor
            float x = hitFactorx(transform.position,
                                    col.transform.position,
                                    col.collider.bounds.size.x);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(x, -1).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;

        }
        if (col.gameObject.name == "Down") {

            // Calculate hit Factor
            float x = hitFactorx(transform.position,
                                    col.transform.position,
                                    col.collider.bounds.size.x);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(x, 1).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }
    }
    /// <summary>
    /// Random.Range with int arguments leaves out the upper bound, so 1..4 pick one of four
    /// straight directions on every enable.
    /// </summary>
    void OnEnable() {
        int rand = Random.Range(1, 5);
        if (rand == 1) {
            GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
        }
        else if (rand == 2) {
            GetComponent<Rigidbody2D>().velocity = Vector2.down * speed;
        }
        else if (rand == 3) {
            GetComponent<Rigidbody2D>().velocity = Vector2.left * speed;
        }
        else if (rand == 4) {
            GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
        }
    }
}
