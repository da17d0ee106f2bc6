// Stand-in for UnityEngine.SpriteRenderer (Unity engine): which sprite an object shows, nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }
}
