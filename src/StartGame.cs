/*
 * Handles the start menu buttons, which set the static OnlineOrOfline flag or the player name,
 * start a fade through the serialized ScreenFader and load a scene after a 1.2 second delay. A
 * saved PositionX and PositionY both equal to zero counts as no saved progress and opens the name
 * panel. Otherwise the stored name is restored and the world map loads with a fixed start
 * position. The mode and name buttons also spawn a click sound object that is destroyed after one
 * second.
 */
using System;
using System.Collections;
using Assets.Scripts.UI;
using UnityEngine;
using Photon;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartGame : Photon.PunBehaviour
{
	
    public Text Version;
	
    /// <summary>
    /// Static, so the value outlives scene loads: false for multiplayer and true for single player.
    /// </summary>
    public static bool OnlineOrOfline;
    public GameObject Sound;
    public GameObject Loading;
    public InputField UsernameInput;
	
    public GameObject NamePanel;
	
    private void Start () {

	
    }
	
    public void MultuplayerGame()
    {

        GameObject sound = Instantiate(Sound, transform.position, transform.rotation);
        Destroy(sound, 1);

        OnlineOrOfline = false;
		// PlayerPrefs.GetFloat returns 0 for missing keys, so with no saved position both checks
		// pass and the name panel is shown.
		if (PlayerPrefs.GetFloat("PositionX") == 0 && PlayerPrefs.GetFloat("PositionY") == 0) {
		    NamePanel.SetActive(true);
		}
		else {
		    PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");
		    Loading.SetActive(true);
		    UIButtonManager.WorldMapPosition = new Vector2(9.54f, 19.24f);
		    StartCoroutine(_screenFader.FadeToBlack());
		    Loading.SetActive(true);

		    StartCoroutine(Fade("P1_WorldMap"));
		}
		
    }

    public void OnePlayerGame()
    {
        GameObject sound = Instantiate(Sound, transform.position, transform.rotation);
        Destroy(sound, 1);
        OnlineOrOfline = true;
		if (PlayerPrefs.GetFloat("PositionX") == 0 && PlayerPrefs.GetFloat("PositionY") == 0) {
		    NamePanel.SetActive(true);
		}
		else {
		    PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");
		    Loading.SetActive(true);
		    UIButtonManager.WorldMapPosition = new Vector2(9.54f, 19.24f);
		    StartCoroutine(_screenFader.FadeToBlack());
		    Loading.SetActive(true);
		    StartCoroutine(Fade("P1_WorldMap"));
		}
    }

    public void ButtonEnter()
    {
        GameObject sound = Instantiate(Sound, transform.position, transform.rotation);
        Destroy(sound, 1);
	    // The typed name is saved so that later starts can restore it; this path loads the first
	    // map scene P1_Map000 rather than the world map.
	    PhotonNetwork.playerName = UsernameInput.text;
	    PlayerPrefs.SetString("playerName", PhotonNetwork.playerName);
	    StartCoroutine(_screenFader.FadeToBlack());
        Loading.SetActive(true);
	    StartCoroutine(Fade("P1_Map000"));
    }

    public void KlavaNoWork() {
	    // Same flow as ButtonEnter, but with the fixed name Player and no click sound.
	    PhotonNetwork.playerName = "Player";
	    PlayerPrefs.SetString("playerName", PhotonNetwork.playerName);
	    StartCoroutine(_screenFader.FadeToBlack());
	    Loading.SetActive(true);
	    StartCoroutine(Fade("P1_Map000"));
    }

    IEnumerator Fade(string loadScene) {
	    // The delay gives the fade coroutine time to run before the scene is replaced.
	    yield return new WaitForSeconds(1.2f);
	    SceneManager.LoadScene(loadScene);
    }

    public void ResetProgress() {
	    // Clears every saved key, including the name and the position checked above, then reloads
	    // the start scene.
	    PlayerPrefs.DeleteAll();
	    SceneManager.LoadScene("StartScene");
    }

    [SerializeField] private ScreenFader _screenFader;
}
