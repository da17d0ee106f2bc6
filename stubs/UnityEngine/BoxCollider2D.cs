// Stand-in for UnityEngine.BoxCollider2D (Unity engine): a box collider; see Collider2D.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
    }
}
