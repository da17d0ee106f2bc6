// Stand-in for UnityEngine.HideInInspectorAttribute (Unity engine).
using System;

namespace UnityEngine
{
    public sealed class HideInInspectorAttribute : Attribute
    {
    }
}
