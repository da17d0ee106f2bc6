// Stand-in for UnityEngine.UI.Graphic (Unity UI): the colour and click-blocking of a UI element.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }
}
