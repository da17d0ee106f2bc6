// Stand-in for UnityEngine.Physics (Unity engine): a ray hits the first active collider whose box holds
// the ray's origin in x and y (the 2D scene seen straight on); there is no 3D physics.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            foreach (var c in Engine.Live<Collider2D>())
            {
                var b = c.bounds;
                if (c.enabled && ray.origin.x >= b.min.x && ray.origin.x <= b.max.x && ray.origin.y >= b.min.y && ray.origin.y <= b.max.y)
                {
                    hitInfo = new RaycastHit(c.transform, new Vector3(ray.origin.x, ray.origin.y, c.transform.position.z));
                    return true;
                }
            }
            hitInfo = default(RaycastHit);
            return false;
        }
    }
}
