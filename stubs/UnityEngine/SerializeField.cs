// Stand-in for UnityEngine.SerializeFieldAttribute (Unity engine).
using System;

namespace UnityEngine
{
    public sealed class SerializeFieldAttribute : Attribute
    {
    }
}
