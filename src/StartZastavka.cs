/*
 * Plays an intro sequence once the mouse button is released. The map scrolls left while the player
 * walks to a stop point. Four turrets wake up with sounds and an attack, and the player walks to a
 * second point and disappears. A camera vignette then ramps up before scene "P1_Map00" loads. A
 * skip button loads the same scene at once.
 */
using System.Collections;
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartZastavka : MonoBehaviour
{
  public MusicManager MusicManager;
  public GameObject SoundAttack;
  public GameObject SoundOpen;
  public Transform Map;
  public GameObject Loading;
  public GameObject StartPanel;
  public GameObject ButtonSkip;
  public GameObject Player;
  public Animator AnimPlayer;
  public GameObject Attack;
  public Transform playerPos;
  public Transform[] Pos;
  public float distanceStop = 200f;
  public float speed = 1.5f;
  public float DistanceVstretsa;
  private bool boolStart;
  public MonsterTurrent[] Turrent;
  private VignetteAndChromaticAberration CameraEffect;

  private void Start()
  {
  }

  private void Update()
  {
    // The boolStart flag makes the click start the sequence only once.
    if (!Input.GetKeyUp(KeyCode.Mouse0) || this.boolStart)
      return;
    this.StartPanel.SetActive(false);
    this.ButtonSkip.SetActive(true);
    this.MusicManager.MusicLocation1(2);
    this.StartCoroutine(this.StartZast());
    // StartMap never ends on its own. It moves the map 0.04 units left after each short wait, so
    // the scroll speed depends on the frame rate: at 60 frames per second that is about 2.4 units
    // per second.
    this.StartCoroutine("StartMap");
    this.boolStart = true;
  }

  public IEnumerator StartMap()
  {
    while (true)
    {
      yield return new WaitForSeconds(0.01f);
      this.Map.position = new Vector3(this.Map.transform.position.x - 0.04f, this.Map.transform.position.y);
    }
  }

  public IEnumerator StartZast()
  {
    yield return new WaitForSeconds(1f);
    this.AnimPlayer.SetBool("PlayerMoving", true);
    this.AnimPlayer.SetFloat("MoveY", 0.0f);
    this.AnimPlayer.SetFloat("MoveX", 1f);
    this.AnimPlayer.SetFloat("LastMoveY", 0.0f);
    this.AnimPlayer.SetFloat("LastMoveX", 1f);
    // Each step moves the player toward playerPos by speed × deltaTime, for example 1.5 × 0.016 =
    // 0.024 units. The loop ends once the player is within distanceStop.
    while (true)
    {
      yield return new WaitForSeconds(0.01f);
      float distance = Vector3.Distance(this.Player.transform.position, this.playerPos.position);
      if (distance < this.distanceStop)
        break;
      if (distance > this.distanceStop)
      {
        Vector3 direction = this.playerPos.position - this.Player.transform.position;
        direction.Normalize();
        float step = this.speed * Time.deltaTime;
        this.Player.transform.position = this.Player.transform.position + direction * step;
      }
    }
    this.AnimPlayer.SetBool("PlayerMoving", false);
    yield return new WaitForSeconds(1f);
    // Turrent needs at least four entries. A wakeRange of 7 wakes each turret.
    this.Turrent[0].wakeRange = 7f;
    this.Turrent[1].wakeRange = 7f;
    this.Turrent[2].wakeRange = 7f;
    this.Turrent[3].wakeRange = 7f;
    // The sound objects are spawned at this object's position and removed after 6 s and 4 s.
    GameObject openSound = Object.Instantiate(this.SoundOpen, this.transform.position, this.transform.rotation);
    Object.Destroy(openSound, 6f);
    yield return new WaitForSeconds(3f);
    this.Attack.SetActive(true);
    GameObject attackSound = Object.Instantiate(this.SoundAttack, this.transform.position, this.transform.rotation);
    Object.Destroy(attackSound, 4f);
    yield return new WaitForSeconds(1f);
    GameObject secondAttackSound = Object.Instantiate(this.SoundAttack, this.transform.position, this.transform.rotation);
    Object.Destroy(secondAttackSound, 4f);
    this.AnimPlayer.SetBool("PlayerMoving", true);
    this.AnimPlayer.SetFloat("MoveY", 1f);
    this.AnimPlayer.SetFloat("MoveX", 0.0f);
    // The second walk heads north to Pos[1], so Pos needs at least two entries.
    this.playerPos = this.Pos[1];
    yield return new WaitForSeconds(0.1f);
    while (true)
    {
      yield return new WaitForSeconds(0.01f);
      float distance = Vector3.Distance(this.Player.transform.position, this.playerPos.position);
      if (distance < this.distanceStop)
      {
        // On reaching the second point, the player is hidden rather than moved further.
        this.Player.SetActive(false);
        break;
      }
      if (distance > this.distanceStop)
      {
        Vector3 direction = this.playerPos.position - this.Player.transform.position;
        direction.Normalize();
        float step = this.speed * Time.deltaTime;
        this.Player.transform.position = this.Player.transform.position + direction * step;
      }
    }
    yield return new WaitForSeconds(2f);
    this.CameraEffect = (VignetteAndChromaticAberration) Object.FindObjectOfType(typeof (VignetteAndChromaticAberration));
    // Intensity rises by 0.1 every 0.1 s. Starting from 0 it passes 0.9 after about nine steps and
    // is then set to exactly 1.
    while (true)
    {
      yield return new WaitForSeconds(0.1f);
      this.CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = this.CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity + 0.1f;
      if (this.CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity >= 0.9f)
      {
        this.CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 1f;
        break;
      }
    }
    yield return new WaitForSeconds(0.1f);
    this.Loading.SetActive(true);
    SceneManager.LoadScene("P1_Map00");
  }

  /// <summary>
  /// Skips the whole sequence and loads the same scene straight away.
  /// </summary>
  public void buttonSkip()
  {
    this.Loading.SetActive(true);
    SceneManager.LoadScene("P1_Map00");
  }
}
