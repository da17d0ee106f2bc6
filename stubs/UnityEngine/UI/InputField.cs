// Stand-in for UnityEngine.UI.InputField (Unity UI): the text the player typed, set by the host.
namespace UnityEngine.UI
{
    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
