// Stand-in for UnityEngine.Rigidbody2D (Unity engine): its velocity moves the body each frame; there is no
// collision detection, gravity or mass.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        bool asleep;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }

        public void Sleep()
        {
            asleep = true;
            velocity = Vector2.zero;
        }

        internal void Step(float dt)
        {
            if (velocity != Vector2.zero)
                asleep = false;
            if (!asleep)
                transform.position += (Vector3)(velocity * dt);
        }
    }
}
