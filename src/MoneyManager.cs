using UnityEngine;

public class MoneyManager : MonoBehaviour
{
    public int Gold;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// There is no sign or limit check. A negative amount lowers Gold, and sums past int.MaxValue
    /// wrap around.
    /// </summary>
    public void AddGold(int gold)
    {
        Gold += gold;
    }
}
