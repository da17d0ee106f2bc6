using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public float maxSpeed = 5.0f;

    void Update()
    {
        // вычисляем смещение по оси У, зависящее от направления и скорости снаряда
        Vector3 pos = transform.position;
        Vector3 velocity = new Vector3(0, maxSpeed * Time.deltaTime, 0);
        // Rotating the up-axis step moves along the object's facing at maxSpeed units per second.
        pos += transform.rotation * velocity;

        // получившийся сдвиг применяем к объекту
        transform.position = pos;
    }

}
