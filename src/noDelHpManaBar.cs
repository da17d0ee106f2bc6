using UnityEngine;

public class noDelHpManaBar : MonoBehaviour
{

    /// <summary>
    /// This static flag is shared by every instance. The first instance is kept across scene loads,
    /// and later copies destroy themselves.
    /// </summary>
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

    // Update is called once per frame
    void Update()
    {

    }

}
