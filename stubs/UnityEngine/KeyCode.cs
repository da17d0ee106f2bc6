// Stand-in for UnityEngine.KeyCode (Unity engine): the keys this game's scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Mouse0
    }
}
