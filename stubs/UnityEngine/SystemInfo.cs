// Stand-in for UnityEngine.SystemInfo (Unity engine): with no renderer, image effects are not supported.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool supportsImageEffects
        {
            get { return false; }
        }
    }
}
