/*
 * Photon-networked behaviour that only holds a reference to a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Name : Photon.MonoBehaviour
{

    public Text tm;
}
