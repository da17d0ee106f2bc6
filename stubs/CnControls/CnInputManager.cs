// Stand-in for CnControls.CnInputManager (the CnControls on-screen joystick asset): the axes the joystick
// would report, set by the host.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static float GetAxisRaw(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        internal static void Reset()
        {
            axes.Clear();
        }
    }
}
