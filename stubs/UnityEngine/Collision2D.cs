// Stand-in for UnityEngine.Collision2D (Unity engine): what a collision handler is told of the other body.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
        }

        public Collider2D collider { get; }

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
