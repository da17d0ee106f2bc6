/*
 * Keeps the first instance across scene loads through a static flag, and later instances destroy
 * themselves in Start.
 */
using UnityEngine;

public class noDelHud : MonoBehaviour
{

    static bool playerExists;
    // Use this for initialization
    void Start()
    {
        if (!playerExists)
        {          
            playerExists = true;
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

    }

}
