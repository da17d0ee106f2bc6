// Stand-in for UnityEngine.MonoBehaviour (Unity engine): a script whose Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable and OnDestroy the stand-in's frame loop (Engine) calls, with coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.StartCoroutine(this, Engine.Call(this, methodName, new object[0]) as IEnumerator, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in coroutines.ToArray())
                if (c.methodName == methodName)
                    Engine.Stop(c);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                Engine.Stop(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }
}
