// Stand-in for UnityEngine.HideFlags (Unity engine): editor visibility, with no effect here.
namespace UnityEngine
{
    public enum HideFlags
    {
        None,
        HideAndDontSave
    }
}
