// Stand-in for UnityEngine.Camera (Unity engine): an orthographic view with no drawing; the main camera is
// the first one tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float halfWidth = orthographicSize * Screen.width / Screen.height;
            var world = transform.position + new Vector3((pos.x / Screen.width * 2f - 1f) * halfWidth, (pos.y / Screen.height * 2f - 1f) * orthographicSize, 0f);
            return new Ray(world, new Vector3(0f, 0f, 1f));
        }
    }
}
