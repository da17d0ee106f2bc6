// Stand-in for UnityEngine.Renderer (Unity engine): drawing data only, nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }
}
