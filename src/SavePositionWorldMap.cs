/*
 * Declares a component with no fields or methods, so it adds no behaviour.
 */
using UnityEngine;
using Assets.Scripts.UI;

public class SavePositionWorldMap : MonoBehaviour
{
}
