using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class DialogueManagerPanel : MonoBehaviour
    {
        [SerializeField] private DialogueManager _dialogueManager;
        public GameObject dBox;
        public Text dText;
        private string input;
        int i ;

        private void OnEnable()
        {
            input = _dialogueManager.dialogLines[_dialogueManager.currentLine];
            // Started by name so that the StopCoroutine("TextPrint") calls can stop it.
            StartCoroutine("TextPrint");
        }
        private void OnDisable()
        {
            StopCoroutine("TextPrint");
        }
        void Update()
        {

            if (_dialogueManager.dialogActive && Input.GetKeyUp(KeyCode.Mouse0))
            {

                _dialogueManager.currentLine++;
                i = 0;

                if (_dialogueManager.currentLine != _dialogueManager.dialogLines.Length)
                {
                    StopCoroutine("TextPrint");
                    StartCoroutine("TextPrint");
                    // Assigning input after the restart still works, because the coroutine's first
                    // step shows Substring(0, 0) and reads input again only after its first wait.
                    input = _dialogueManager.dialogLines[_dialogueManager.currentLine];
                }
            }
            if (_dialogueManager.currentLine >= _dialogueManager.dialogLines.Length)
            {
                dBox.SetActive(false);
                _dialogueManager.dialogActive = false;
                _dialogueManager.currentLine = 0;
            }
        }
        IEnumerator TextPrint()
        {
            i = 0;
            // Runs until i equals Length so the last frame shows the whole line; for example, "Hi"
            // shows "", then "H", then "Hi".
            while (i <= input.Length)
            {

                dText.text = input.Substring(0, i);
                yield return new WaitForSeconds(0.05f);
                i++;
            }
        }
    }
}
