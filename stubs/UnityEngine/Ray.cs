// Stand-in for UnityEngine.Ray (Unity engine): the members this game's scripts call.
using System.Globalization;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 rayOrigin;
        Vector3 rayDirection;

        public Ray(Vector3 origin, Vector3 direction)
        {
            rayOrigin = origin;
            rayDirection = direction.normalized;
        }

        public Vector3 origin
        {
            get { return rayOrigin; }
            set { rayOrigin = value; }
        }

        public Vector3 direction
        {
            get { return rayDirection; }
            set { rayDirection = value.normalized; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Origin: {0}, Dir: {1}", rayOrigin, rayDirection);
        }
    }
}
