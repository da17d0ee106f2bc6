/*
 * A component holding a single integer Skills value; Scenes adds it to the player's swing object.
 */
using UnityEngine;

public class UseSkill : MonoBehaviour
{
    public int Skills;
}
