// Stand-in for UnityEngine.Input (Unity engine): the presses, releases and mouse position that the host
// feeds; a press or a release lasts for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly HashSet<string> up = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }

        public static void Press(string buttonName)
        {
            down.Add(buttonName);
        }

        public static void Release(KeyCode key)
        {
            up.Add(key.ToString());
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key.ToString());
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
