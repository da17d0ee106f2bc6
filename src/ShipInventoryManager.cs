using System.Collections.Generic;
using UnityEngine;

public class ShipInventoryManager : MonoBehaviour
{
    public List<Item> list;
    public GameObject inventory;
    public GameObject container;
    public OrePickup con;
    public int ore;
    // Start is called before the first frame update
    void Start()
    {
        // Replaced with a new empty list on start, so any items set in the Inspector are
        // discarded.
        list = new List<Item>();
    }

    /// <summary>
    /// Adds without bounds, so a negative amount reduces ore.
    /// </summary>
    public void AddOre(int addR)
    {
        ore += addR;
    }
}
