// Stand-in for UnityEngine.Collision2D (Unity engine): what a collision handler is told of the other body.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(Collider2D other, Collider2D own)
        {
            collider = other;
            otherCollider = own;
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }
}
