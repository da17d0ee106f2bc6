using UnityEngine;

public class InfinityNumberMap : MonoBehaviour
{
    /// <summary>
    /// Sequence number; a spawned segment gets its spawner's value plus one.
    /// </summary>
    public int NumberMap;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
