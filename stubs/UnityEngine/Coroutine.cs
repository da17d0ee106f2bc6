// Stand-in for UnityEngine.Coroutine (Unity engine): a running IEnumerator of a MonoBehaviour, stepped by
// the frame loop; yielding it makes another coroutine wait until it ends.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float resumeAt;
        internal Coroutine waitFor;
        internal bool endOfFrame;
        internal int steppedFrame;
    }
}
