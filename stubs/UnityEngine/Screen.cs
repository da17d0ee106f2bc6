// Stand-in for UnityEngine.Screen (Unity engine): the size of a window that is never opened.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }
}
