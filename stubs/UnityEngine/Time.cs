// Stand-in for UnityEngine.Time (Unity engine): the frame time that the stand-in's frame loop (Engine) sets.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
