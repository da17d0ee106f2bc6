using System.Collections;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadNewAria : MonoBehaviour {
	public string levelToLoad;
	public string exisPoint;
	PlayerController thePlayer;
	// Use this for initialization
	void Start () {
		thePlayer = FindObjectOfType<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter2D as a coroutine, which lets the fade finish before
	/// the scene loads.
	/// </summary>
	IEnumerator OnTriggerEnter2D(Collider2D other){
		// Only an object named exactly Player triggers the transition.
		if (other.gameObject.name == "Player") {
			ScreenFader sf = GameObject.FindGameObjectWithTag ("Fader").GetComponent<ScreenFader> ();//ссылаемся на класс
			yield return StartCoroutine (sf.FadeToBlack ());//вызываем момент маскировки 
			SceneManager.LoadScene (levelToLoad);
			// thePlayer was found in Start, so it must survive the scene load to keep this value.
			thePlayer.startPoint = exisPoint;
			yield return StartCoroutine (sf.FadeToClear ());//вызываем момент видимости
		}
	}
}
