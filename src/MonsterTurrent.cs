using UnityEngine;

/// <summary>
/// A turret that is awake while the player is within wakeRange and sleeps when the player is farther
/// away or gone.
/// </summary>
public class MonsterTurrent : MonoBehaviour
{
    public float wakeRange;
    public bool awake;
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // Looked up each frame: the player appears only once the map's room is joined.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        awake = player != null && Vector3.Distance(transform.position, player.transform.position) < wakeRange;
        anim.SetBool("Awake", awake);
    }
}
