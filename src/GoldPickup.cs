using UnityEngine;

public class GoldPickup : MonoBehaviour
{
    public int value;
    public MoneyManager theIN;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the first MoneyManager FindObjectOfType returns. The pickup adds to that one only.
        theIN = FindObjectOfType<MoneyManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only an object named exactly "playerShip" collects. Destroy is deferred to the end of the
    /// frame, so AddGold still runs after it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "playerShip")
        {
            Destroy(gameObject);
            theIN.AddGold(value);

        }
    }

}
