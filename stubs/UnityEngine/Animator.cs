// Stand-in for UnityEngine.Animator (Unity engine): holds the animation parameters the scripts set and
// read; nothing is animated or drawn. A trigger stays set; GetBool reads it back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && (bool)v;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) ? (float)v : 0f;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }
    }
}
