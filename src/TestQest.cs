/*
 * Holds test hooks for an Inventory. test writes ItemInfo(40) into AllCost and, when that value
 * exceeds 1, calls ItemInfo4(40, 5) and refreshes the list. test2 has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestQest : MonoBehaviour
{
    public Text AllCost;
    public Inventory Inventory;
    void Start()
    {
      
    	
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void test()
    {
    AllCost.text = string.Empty +    Inventory.ItemInfo(40);
              if (Inventory.ItemInfo(40) > 1)
            {
                Inventory.ItemInfo4(40, 5);
                Inventory.updateItemList();
                Inventory.stackableSettings();
            }
        
    }

    public void test2()
    {
        if (Inventory.ItemInfo(40) <= 15)
        {
            
        }
    }
}
