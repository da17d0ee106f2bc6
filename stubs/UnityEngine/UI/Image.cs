// Stand-in for UnityEngine.UI.Image (Unity UI): the sprite and fill of a UI picture; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
}
