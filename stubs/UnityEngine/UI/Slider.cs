// Stand-in for UnityEngine.UI.Slider (Unity UI): a bar's value and maximum; nothing is drawn.
namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
        public float maxValue = 1f;
    }
}
