/*
 * Sets the attached UI Text to TextRus when the system language is Russian and to TextEng
 * otherwise, optionally prefixed with the saved player name and a colon.
 */
using UnityEngine;
using UnityEngine.UI;

public class TranslateOneString : MonoBehaviour
{

    public string TextRus;
    public string TextEng;
    [SerializeField] private bool _player;
    private string _playerNameSend;

    void Start () {
        if (_player) {
	        string _playerName = PlayerPrefs.GetString("playerName");
            // With no saved name the prefix stays null, and concatenating null adds nothing to the
            // text.
            if (_playerName.Length > 0) {
                _playerNameSend = _playerName+": ";
            }
	    }
	    
        string _languageGet = Application.systemLanguage.ToString();
        if (_languageGet == "Russian")
        {
            gameObject.GetComponent<Text>().text = _playerNameSend + TextRus;
        }
        else
        {
            gameObject.GetComponent<Text>().text = _playerNameSend + TextEng;
        }
    }
}
