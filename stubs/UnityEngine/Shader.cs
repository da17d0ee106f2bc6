// Stand-in for UnityEngine.Shader (Unity engine): a drawing program; with no renderer none is supported.
namespace UnityEngine
{
    public class Shader : Object
    {
        public bool isSupported
        {
            get { return false; }
        }
    }
}
