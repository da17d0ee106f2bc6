using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen fade driven by the animator's FadeOut and FadeIn triggers; each coroutine ends once its
/// fade has had time to run.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    public Animator anim;
    public float fadeTime = 1f;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public IEnumerator FadeToBlack()
    {
        anim.SetTrigger("FadeOut");
        yield return new WaitForSeconds(fadeTime);
    }

    public IEnumerator FadeToClear()
    {
        anim.SetTrigger("FadeIn");
        yield return new WaitForSeconds(fadeTime);
    }
}
