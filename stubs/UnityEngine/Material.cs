// Stand-in for UnityEngine.Material (Unity engine): a drawing setting with no effect.
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; }
        public Vector2 mainTextureOffset;
    }
}
