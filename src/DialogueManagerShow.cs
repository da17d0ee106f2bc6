/*
 * Hides the menu, the HP display and both text panels whenever this object is enabled, and shows
 * them again when it is disabled. All four fields must be assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueManagerShow : MonoBehaviour
{
    [SerializeField] private GameObject _menu;
    [SerializeField] private GameObject _hp;
    [SerializeField] private GameObject _panelText;
    [SerializeField] private GameObject _panelText2;

    void OnDisable()
    {
        _menu.SetActive(true);
        _hp.SetActive(true);
        _panelText.SetActive(true);
        _panelText2.SetActive(true);
    }
    void OnEnable()
    {
        _menu.SetActive(false);
        _hp.SetActive(false);
        _panelText.SetActive(false);
        _panelText2.SetActive(false);
    }
}
