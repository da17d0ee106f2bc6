/*
 * Holds the dialogue state that DialogueManagerPanel reads and advances. ShowBox writes a given
 * string straight into dText, while showDialogue only opens the box and sets dialogActive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class DialogueManager : MonoBehaviour
    {
      [SerializeField] private DialogueManagerPanel _dialogueManagerPanel;
        public GameObject dBox;
        public Text dText;
        public bool dialogActive;
        public string[] dialogLines;
        public int currentLine;


        public void ShowBox(string dialogue)
        {
            dialogActive = true;
            dBox.SetActive(true);
            dText.text = dialogue;
        }
        public void showDialogue()
        {
            dialogActive = true;
            dBox.SetActive(true);
        }
        }
}
