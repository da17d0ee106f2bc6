/*
 * Spins its object around the z axis at 40 degrees per second.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    private float time;
    void Start()
    {
       
    }

    void Update()
    {
        time += Time.deltaTime * 40;
        transform.rotation = Quaternion.Euler(0, 0, time);
    }
}
