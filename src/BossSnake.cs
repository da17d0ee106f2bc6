using UnityEngine;
using System.Collections;

/// <summary>
/// Boss that moves in straight lines, stops now and then, and drags four tail segments after its
/// head.
/// </summary>
public class BossSnake : MonoBehaviour
{

    public Rigidbody2D grabbedObject;
    public Rigidbody2D[] SnakeTail;
    public float speed;
    public Vector2 size;
    public Vector2 respManny;
    public GameObject Attack;
    private bool stopBool;
    /// <summary>
    /// Each segment moves at 3 times its gap per second, so a 2 unit gap gives 6 units/s and it
    /// slows as it catches up.
    /// </summary>
    private float velocityRatio = 3f;
    /// <summary>
    /// The first pause comes after 5 seconds; later waits are chosen at random.
    /// </summary>
    private int timeStop = 5;

    void Start()
    {
        // Int Random.Range(1, 5) gives 1..4, one of four straight directions.
        randomGo();
        StartCoroutine(randomPause());
    }

    void randomGo()
    {
        int rand = Random.Range(1, 5);
        if (rand == 1)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
        }
        else if (rand == 2)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.down * speed;
        }
        else if (rand == 3)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.left * speed;
        }
        else if (rand == 4)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
        }
    }

    void Update()
    {

    }


    /// <summary>
    /// Each segment chases the one in front, read after that one's velocity is set, so the tail
    /// forms a chain. SnakeTail needs at least four entries.
    /// </summary>
    void FixedUpdate()
    {
        // While paused the tail gets no new velocity, so the bodies put to sleep stay asleep.
        if (!stopBool)
        {
            var target = (Vector2)transform.position;
            SnakeTail[0].velocity = (target - SnakeTail[0].position) * velocityRatio;
            var target1 = (Vector2)SnakeTail[0].transform.position;
            SnakeTail[1].velocity = (target1 - SnakeTail[1].position) * velocityRatio;
            var target2 = (Vector2)SnakeTail[1].transform.position;
            SnakeTail[2].velocity = (target2 - SnakeTail[2].position) * velocityRatio;
            var target3 = (Vector2)SnakeTail[2].transform.position;
            SnakeTail[3].velocity = (target3 - SnakeTail[3].position) * velocityRatio;
        }
    }

    IEnumerator randomPause()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeStop);
            // Int Range(4, 7) gives a wait of 4, 5 or 6 seconds before the next stop.
            timeStop = Random.Range(4, 7);
            stopBool = true;
            // Sleep stops the head and all four segments; 3 seconds later randomGo starts the head
            // again.
            GetComponent<Rigidbody2D>().Sleep();
            SnakeTail[0].Sleep();
            SnakeTail[1].Sleep();
            SnakeTail[2].Sleep();
            SnakeTail[3].Sleep();
            yield return new WaitForSeconds(3f);
            stopBool = false;
            randomGo();
        }
    }




    //Snake movement in rooms
    private float hitFactor(Vector2 ballPos, Vector2 racketPos,
                            float racketHeight)
    {
        // ascii art:
        // ||  1 <- at the top of the racket
        // ||
        // ||  0 <- at the middle of the racket
        // ||
        // || -1 <- at the bottom of the racket
        return (ballPos.y - racketPos.y) / racketHeight;
    }


    private float hitFactorx(Vector2 ballPos, Vector2 racketPos,
                             float racketHeight)
    {
        // ascii art:
        // ||  1 <- at the top of the racket
        // ||
        // ||  0 <- at the middle of the racket
        // ||
        // || -1 <- at the bottom of the racket
        return (ballPos.x - racketPos.x) / racketHeight;
    }

    /// <summary>
    /// A trigger is used here, not a collision, so walls redirect the boss without any physics
    /// bounce; the velocity is set directly.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {


        // Note: 'col' holds the collision information. If the
        // Ball collided with a racket, then:
        //   col.gameObject is the racket
        //   col.transform.position is the racket's position
        //   col.collider is the racket's collider

        // Hit the left Racket?
        if (col.gameObject.name == "Left")
        {
            // Calculate hit Factor
            float y = hitFactor(transform.position,
                                col.transform.position,
                                col.GetComponent<Collider2D>().bounds.size.y);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(1, y).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }

        // Hit the right Racket?
        if (col.gameObject.name == "Right")
        {
            // Calculate hit Factor
            float y = hitFactor(transform.position,
                                col.transform.position,
                                col.GetComponent<Collider2D>().bounds.size.y);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(-1, y).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }
        if (col.gameObject.name == "Up")
        {

            // Calculate hit Factor
            float x = hitFactorx(transform.position,
                                 col.transform.position,
                                 col.GetComponent<Collider2D>().bounds.size.x);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(x, -1).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;

        }
        // The hit factor here gives the horizontal part of the upward heading.
        if (col.gameObject.name == "Down")
        {

            // Calculate hit Factor
            float x = hitFactorx(transform.position,
                                 col.transform.position,
                                 col.GetComponent<Collider2D>().bounds.size.x);

            // Calculate direction, make length=1 via .normalized
            Vector2 dir = new Vector2(x, 1).normalized;

            // Set Velocity with dir * speed
            GetComponent<Rigidbody2D>().velocity = dir * speed;
        }
    }
}
