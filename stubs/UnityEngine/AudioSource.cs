// Stand-in for UnityEngine.AudioSource (Unity engine): records what it was told to play; no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public AudioClip lastPlayed;

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastPlayed = oneShot;
        }
    }
}
