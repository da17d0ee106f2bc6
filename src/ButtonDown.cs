/*
 * Makes the attached UI Image blink and handles two button actions: jumping to a randomly chosen
 * scene, and swapping a button for a sell panel. Update drives the blink with its own timer.
 * Teleport starts a fade, stores the map position, disconnects from Photon and loads one entry of
 * levelToLoad2.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonDown : MonoBehaviour
{
  public FindAllObjects FindAllObjects;
  public Station1 Station1;
  private float time;
  private float x;
  public float xMap;
  public float yMap;
  public GameObject PanelSell;
  public GameObject Button1;
  public Vector3 DownPlanet;
  public string[] levelToLoad2;
  public string exisPoint;
  private PlayerController thePlayer;
  public GameObject skrit;
  public GameObject skrit1;
  public GameObject skrit2;
  public GameObject skrit3;
  public GameObject pokaz;
  public GameObject pokaz1;
  public GameObject pokaz2;
  public GameObject pokaz3;

  /// <summary>
  /// The timer runs a 2-second cycle. The image keeps alpha 0.7 until 1.5 s and is transparent from
  /// 1.5 s to 2 s, then the timer resets.
  /// </summary>
  private void Update()
  {
    this.time += Time.deltaTime;
    if (this.time < 1.5f)
      return;
    this.GetComponent<Image>().color = new Color(1f, 0.7f, 0.7f, 0.0f);
    if (this.time < 2f)
      return;
    this.time = 0.0f;
    this.GetComponent<Image>().color = new Color(1f, 0.7f, 0.7f, 0.7f);
  }

  public void Teleport()
  {
    ScreenFader fader = GameObject.FindGameObjectWithTag("Fader").GetComponent<ScreenFader>();
    fader.anim.SetTrigger("FadeOut");
    // Random.Range with int bounds excludes the upper bound, so three names give index 0, 1 or 2.
    // The array needs at least one entry.
    int index = Random.Range(0, this.levelToLoad2.Length);
    // The static field holds the position across the scene change.
    UIButtonManager.WorldMapPosition = this.DownPlanet;
    PhotonNetwork.Disconnect();
    SceneManager.LoadScene(this.levelToLoad2[index]);
    // LoadScene takes effect on the next frame, so these PlayerPrefs writes and the FadeIn trigger
    // still run.
    PlayerPrefs.SetFloat("PositionX", this.xMap);
    PlayerPrefs.SetFloat("PositionY", this.yMap);
    fader.anim.SetTrigger("FadeIn");
  }

  public void Sell()
  {
    this.Button1.SetActive(false);
    this.PanelSell.SetActive(true);
  }
}
