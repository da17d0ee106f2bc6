/*
 * Runs a repeating day/night cycle and spawns night waves over Photon. TimeClock ticks every 3 s,
 * turning the clock arrow, and after about eleven ticks it switches phase. Nightfall changes the
 * music and clock colour, fades the camera vignette up and starts SpawnEnemies. Daybreak fades the
 * vignette down and asks all clients to run DestroyGameObject1. SpawnEnemies sends one
 * StartRespMob RPC per mob counted in the current WaweMobs entry. The view's owner instantiates
 * each mob and records it in delMob, and DestroyGameObject1 later empties that list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;
using Random = UnityEngine.Random;

public class WaveControllerClock : Photon.MonoBehaviour
{
    /// <summary>
    /// Per-wave mob counts; entries 0 to 2 are read in turn, and entry 2 is reused for every later
    /// night.
    /// </summary>
    public WaweMobs[] MobsW;
    /// <summary>
    /// Prefabs by mob type; the type index from WaweMobs.mobs selects one, and its name is what
    /// PhotonNetwork instantiates.
    /// </summary>
    public Transform[] Enemy;
    MusicManager MusicManager;
    public float timeBeforeSpawning = 1.5f;
    public float timeBetweenEnemies = 0.25f;
    public float timeBeforeWaves = 2f;
    public int enemiesPerWave = 5;
    public GameObject Clock;
    public GameObject arrow;
    /// <summary>
    /// Lerp factor for the arrow within the current phase, stepped by 0.1 per tick.
    /// </summary>
    float timer = 0.0f;
    public Vector3 startPos;
    public Vector3 endPos;
    public float speed;
    VignetteAndChromaticAberration CameraEffect;
    /// <summary>
    /// False during the day; it starts false, so the first switch is to night.
    /// </summary>
    bool DayNight;
    public Transform enemy;
    public int[] EnemyCount;
    /// <summary>
    /// Spawn points; one is picked at random for each mob.
    /// </summary>
    public Transform[] Resp;
    /// <summary>
    /// Mobs spawned by this view's owner, destroyed at daybreak.
    /// </summary>
    List<GameObject> delMob = new List<GameObject>();
    GameObject[] obj;
    GameObject[] allEnemy;
    private int currentNumberOfEnemies;
    private int waveNumber = 0;
    void Start()
    {
        MusicManager = FindObjectOfType<MusicManager>();
        StartCoroutine(TimeClock());
    }
    void Update()
    {
      
    }
    IEnumerator TimeClock()
    {
        while (true)
        {
           
            yield return new WaitForSeconds(3);

            // Vector3.Lerp clamps its factor to 0..1, so the arrow's Euler angles run from
            // startPos to endPos.
            arrow.transform.rotation = Quaternion.Euler(Vector3.Lerp(startPos, endPos, timer));
            timer += 0.1f;
            // The phase switches on the tick where timer reaches about 1.1, roughly every 33 s.
            if (timer >= 1.1f)
            {
                timer = 0;
                if (DayNight)
                {
                    MusicManager.MusicLocation1(1);
                    Clock.GetComponent<Image>().color = new Color(0.694f, 0.564f, 0.853f, 0.547f);
                    StartCoroutine(StartDay());
                    // Sent to all clients; only the view's owner destroys the mobs.
                    photonView.RPC("DestroyGameObject1", PhotonTargets.All);
                    DayNight = false;
                    continue;
                }
                else if (!DayNight)
                {
                    // The night branch runs first, so CameraEffect is found here before StartDay
                    // ever uses it.
                    if (CameraEffect == null)
                    {
                        CameraEffect = FindObjectOfType<VignetteAndChromaticAberration>();
                    }
                    MusicManager.MusicLocation1(2);
                    StartCoroutine(StartNight());
                    // Only the master client sends the wave, so each mob spawns once.
                    if (PhotonNetwork.player.IsMasterClient)
                        StartCoroutine(SpawnEnemies());
                    Clock.GetComponent<Image>().color = new Color(0.853f, 0.564f, 0.69f, 0.547f);
                    DayNight = true;
                    continue;
                }

            }
        }
    }
    IEnumerator StartNight()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity += 0.1f;
            // From 0, intensity passes 0.8 after about eight 0.1 s steps and is held at 0.85 for
            // the night.
            if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity >= 0.8)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0.85f;
                break;
            }
        }
    }
    IEnumerator StartDay()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity -= 0.1f;
            if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity <= 0.1)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0;
                break;
            }
        }
    }

    IEnumerator SpawnEnemies()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            // From the fourth night on, the third entry's counts are spawned each time and
            // waveNumber stops growing.
            if (waveNumber >= 3)
            {
                for (int i = 0; i < MobsW[2].mobs[0]; i++)
                {
                                  photonView.RPC("StartRespMob", PhotonTargets.All,0);
                    yield return new WaitForSeconds(0.5f);
                }
                for (int i = 0; i < MobsW[2].mobs[1]; i++)
                {
             photonView.RPC("StartRespMob", PhotonTargets.All,1);
                    yield return new WaitForSeconds(0.5f);
                }
                for (int i = 0; i < MobsW[2].mobs[2]; i++)
                {
               photonView.RPC("StartRespMob", PhotonTargets.All,2);
                    yield return new WaitForSeconds(0.5f);
                }

                break;
            }
            else
            {
                // Each mobs array is read at indexes 0 to 2, one count per enemy type; e.g. {2, 0,
                // 1} sends type 0 twice and type 2 once, 0.5 s apart.
                if (MobsW[waveNumber].mobs[0] != 0)
                {
                    for (int i = 0; i < MobsW[waveNumber].mobs[0]; i++)
                    {
                       photonView.RPC("StartRespMob", PhotonTargets.All,0);
                        yield return new WaitForSeconds(0.5f);
                    }
                }
                if (MobsW[waveNumber].mobs[1] != 0)
                {
                    for (int i = 0; i < MobsW[waveNumber].mobs[1]; i++)
                    {
                  photonView.RPC("StartRespMob", PhotonTargets.All,1);
                        yield return new WaitForSeconds(0.5f);
                    }
                }

                if (MobsW[waveNumber].mobs[2] != 0)
                {
                    for (int i = 0; i < MobsW[waveNumber].mobs[2]; i++)
                    {
                     photonView.RPC("StartRespMob", PhotonTargets.All,2);
                        yield return new WaitForSeconds(0.5f);
                    }
                }
                // Both branches break, so the loop runs once per call.
                waveNumber++;
                break;
            }
        }

    }
    [PunRPC]
    public void StartRespMob(int mobb)
    {
        // The RPC reaches every client, but only the owner of this view instantiates, so each mob
        // is created once.
        if (photonView.isMine)
        {
            // Integer Random.Range excludes its maximum, so the index stays within Resp.
            int RespPoint = Random.Range(0, Resp.Length);
            // Created as a Photon scene object, with obj passed as instantiation data.
            GameObject M = PhotonNetwork.InstantiateSceneObject(this.Enemy[mobb].name, Resp[RespPoint].transform.position, transform.rotation, 0, obj);
            delMob.Add(M);
            // Targets whichever object FindGameObjectWithTag returns for the Player tag.
            M.GetComponent<AiMobEvil2>().player = GameObject.FindGameObjectWithTag("Player").transform;
        }
    }
    [PunRPC]
    public void DestroyGameObject1()
    {
        if (photonView.isMine)
        {
            // Walking backwards keeps earlier indexes valid while entries are removed.
            for (int i = delMob.Count - 1; i >= 0; i--)
            {

                if (delMob[i] != null)
                {
                    PhotonNetwork.Destroy(delMob[i]);
                }
                if (delMob[i] == null)
                {
                    delMob.RemoveAt(i);
                }


            }
            // Leaves the list empty for the next night.
            delMob.Clear();
        }

    }
}
/// <summary>
/// Serializable so wave counts can be set in the inspector.
/// </summary>
[System.Serializable]
public class WaweMobs
{
    public int[] mobs;
}
