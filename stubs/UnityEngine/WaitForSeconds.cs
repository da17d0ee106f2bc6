// Stand-in for UnityEngine.WaitForSeconds (Unity engine): a coroutine that yields it resumes once that much
// game time has passed.
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
