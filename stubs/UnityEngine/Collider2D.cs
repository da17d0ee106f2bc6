// Stand-in for UnityEngine.Collider2D (Unity engine): a box around its object's position. Contacts are not
// detected: the host reports them through Engine.TriggerEnter and its siblings.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1f, 1f);

        public Bounds bounds
        {
            get { return new Bounds(transform.position + (Vector3)offset, (Vector3)size); }
        }
    }
}
