// Stand-in for the Standard Assets camera effect VignetteAndChromaticAberration (Unity Standard Assets):
// holds the vignette intensity the scripts set; nothing is drawn.
using UnityEngine;

public class VignetteAndChromaticAberration : MonoBehaviour
{
    public float intensity;
}
