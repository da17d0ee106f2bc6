using UnityEngine;

public class OrePickup : MonoBehaviour
{
    public int value;
    public ShipInventoryManager theIN;

    // Start is called before the first frame update
    void Start()
    {
        // Takes the first ShipInventoryManager found in the scene.
        theIN = FindObjectOfType<ShipInventoryManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Only an object named exactly "playerShip" collects. The ore is added before the pickup is
    /// destroyed.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "playerShip")
        {
            
            theIN.AddOre(value);
            Destroy(gameObject);

        }
    }

}
