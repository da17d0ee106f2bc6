// Stand-in for UnityEngine.ExecuteInEditModeAttribute (Unity engine).
using System;

namespace UnityEngine
{
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
    }
}
