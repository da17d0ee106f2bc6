/*
 * Destroys its GameObject once timer seconds of frame time have passed.
 */
using UnityEngine;

public class SelfDestruct : MonoBehaviour
{

    public float timer = 1f;

    void Update()
    {

        timer -= Time.deltaTime;
        if (timer <= 0) Destroy(gameObject);
    }
}
