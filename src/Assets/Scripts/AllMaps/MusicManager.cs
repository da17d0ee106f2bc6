/*
 * Keeps background music going by picking a random clip from one of five serialized clip lists
 * each time the AudioSource goes silent. MusicLocation is one-based, so value n reads from
 * soundLevel[n - 1]. MusicLocation1 stops playback so that the next Update starts a clip from the
 * new list.
 */
namespace Assets.Scripts.AllMaps
{
  using UnityEngine;

  public class MusicManager : MonoBehaviour
  {
    [System.Serializable]
    public class SoundLevel
    {
      public AudioClip[] MusicManager;
    }

    public SoundLevel[] soundLevel;
    public AudioSource audio;

    public int MusicLocation = 1;

      // Use this for initialization
      void Start()
      {
          audio = GetComponent<AudioSource>();
      }

      // Update is called once per frame
      void Update()
      {
          // A clip that has finished and a Stop call both make isPlaying false, so a new clip
          // starts on the next frame.
          if (!audio.isPlaying)
          {
              // If MusicLocation is outside 1 to 5, no branch runs and the clip already assigned
              // plays again.
              if (MusicLocation == 1)
              {
                  // Integer Random.Range excludes its upper bound, so with three clips the index
                  // is 0, 1 or 2.
                  int tmpMusic1 = UnityEngine.Random.Range(0, soundLevel[0].MusicManager.Length);
                  audio.clip = soundLevel[0].MusicManager[tmpMusic1];
              }
              else if (MusicLocation == 2)
              {
                  int tmpMusic2 = UnityEngine.Random.Range(0, soundLevel[1].MusicManager.Length);
                  audio.clip = soundLevel[1].MusicManager[tmpMusic2];
              }
              else if (MusicLocation == 3)
              {
                  int tmpMusic3 = UnityEngine.Random.Range(0, soundLevel[2].MusicManager.Length);
                  audio.clip = soundLevel[2].MusicManager[tmpMusic3];
              }
              else if (MusicLocation == 4)
              {
                  int tmpMusic4 = UnityEngine.Random.Range(0, soundLevel[3].MusicManager.Length);
                  audio.clip = soundLevel[3].MusicManager[tmpMusic4];
              }
              else if (MusicLocation == 5)
              {
                  int tmpMusic5 = UnityEngine.Random.Range(0, soundLevel[4].MusicManager.Length);
                  audio.clip = soundLevel[4].MusicManager[tmpMusic5];
              }

              audio.Play();
          }
      }

      public void MusicLocation1(int newM)
      {
          MusicLocation = newM;
          audio.Stop();
      }
  }
}
