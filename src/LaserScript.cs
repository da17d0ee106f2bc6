/*
 * A component that holds only an integer damage value and has no behaviour.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    public int damage;
}
