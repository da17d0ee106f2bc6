// Stand-in for UnityEngine.Sprite (Unity engine): a named picture asset with no pixels (blank placeholder).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
