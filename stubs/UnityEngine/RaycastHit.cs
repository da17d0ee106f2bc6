// Stand-in for UnityEngine.RaycastHit (Unity engine): the hit point this game's scripts read, plus the constructor the Physics stand-in uses.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public RaycastHit(Transform transform, Vector3 point)
        {
            this.transform = transform;
            this.point = point;
        }

        public Transform transform { get; }

        public Vector3 point { get; set; }
    }
}
