// Stand-in for UnityEngine.UI.Text (Unity UI): the string and colour a label shows; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
