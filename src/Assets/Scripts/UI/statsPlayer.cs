/*
 * Holds a networked player's stats, skills, gold and inventory references, and exposes Photon RPCs
 * that grant items, gold, skill gains, dialogue, messages and map unlocks. Start must run first so
 * the two Inventory references are set. The owning client also loads gold and skills from
 * PlayerPrefs. Every RPC except the chat-text ones acts only when photonView.isMine, so only the
 * owner's copy changes values, writes PlayerPrefs and shows messages.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.AllMaps;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class statsPlayer : Photon.MonoBehaviour
    {
        public int MaxHealth;
        public int Defense;
        public int Strength;
        public int Vitality;
        public int Agility;
        public int Accuracy;
        public int Intelligence;
        public int Wisdom;
        public int Luck;
        public Inventory Inventory;
        public Inventory characterSystemP;
        public int Gold;
        public float Mining;
        public float Lumberjacking;
        public float Fishing;
        public float Swordsmanship;
        private Text TextSay;
        public Text Shat;

        public Word[] word = new Word[2];
        void Start()
        {
            // Both inventories come from the scene's FindAllObjects on every copy, before the
            // ownership check, because the RPCs below rely on them.
            Inventory = GameObject.FindObjectOfType<FindAllObjects>().InventoryItems.GetComponent<Inventory>();
            characterSystemP = GameObject.FindObjectOfType<FindAllObjects>().CharacterEquip.GetComponent<Inventory>();
            // Only the owner loads saved values; keys never written read back as 0.
            if (photonView.isMine)
            {
                Gold = PlayerPrefs.GetInt("Gold");
                Swordsmanship = PlayerPrefs.GetFloat("Swordsmanship");
                Mining = PlayerPrefs.GetFloat("Mining");
                Lumberjacking = PlayerPrefs.GetFloat("Lumberjacking");
                Fishing = PlayerPrefs.GetFloat("Fishing");
            }
        }
        [PunRPC]
        public void AddMonney(int goldToAdd)
        {
            if (photonView.isMine)
            {
                // The new total is saved at once, so Start reloads it next session.
                Gold += goldToAdd;
                FindObjectOfType<TextPanel>().TextSend("Found " + goldToAdd + " gold");
                PlayerPrefs.SetInt("Gold", Gold);
            }
        }
        [PunRPC]
        public void Dialog(string[] dialogueLines, int line)
        {
            if (photonView.isMine)
            {
                var dialog = FindObjectOfType<DialogueManager>();
                // A call arriving while a dialogue is open is dropped rather than replacing the
                // running lines.
                if (!dialog.dialogActive)
                {
                    dialog.dialogLines = dialogueLines;
                    dialog.currentLine = line;
                    dialog.showDialogue();
                }
            }
        }
        [PunRPC]
        public void TextPanel(string text)
        {
            if (photonView.isMine)
            {
                FindObjectOfType<TextPanel>().TextSend(text + "");
            }
        }
        [PunRPC]
        public void AddItem(int nameItem, int countItem)
        {
            if (photonView.isMine)
            {
                // When this returns true nothing more is added here; otherwise a new slot is used
                // only while the item count is below width times height, e.g. 15 items in a 4 by 4
                // grid still fits.
                var getOut = Inventory.checkIfItemAllreadyExist(nameItem, countItem);
                if (getOut) { }
                else if (Inventory.ItemsInInventory.Count < Inventory.width * Inventory.height)
                {
                    Inventory.addItemToInventory(nameItem, countItem);
                    Inventory.updateItemList();
                    Inventory.stackableSettings();
                }
                else
                {
                    FindObjectOfType<TextPanel>().TextSend("Inventory is full");
                    // Returning here skips the Found message and SaveInt.
                    return;
                }
                // A single item shows just its name; larger counts put the number first, e.g.
                // Found 3 and the name.
                if (countItem == 1)
                {
                    FindObjectOfType<TextPanel>().TextSend("Found " + Inventory.ItemName(nameItem));
                }
                else
                {
                    FindObjectOfType<TextPanel>().TextSend("Found " + countItem + " " + Inventory.ItemName(nameItem));
                }
                Inventory.SaveInt();
            }
        }
        [PunRPC]
        public void AddItemEquip(int number, int id)
        {
            if (photonView.isMine)
            {
                characterSystemP.addItemToInventoryLoad(number, id, 1);
            }
        }
        [PunRPC]
        public void AddItemS(int nameItem, int countItem, int SkillNumber)
        {
            if (photonView.isMine)
            {
                // Unlike AddItem, a full inventory gives no message and does not return, so the
                // skill roll and SaveInt still run.
                var getOut = Inventory.checkIfItemAllreadyExist(nameItem, countItem);
                if (getOut) { }
                else if (Inventory.ItemsInInventory.Count < Inventory.width * Inventory.height)
                {
                    Inventory.addItemToInventory(nameItem, countItem);
                    Inventory.updateItemList();
                    Inventory.stackableSettings();
                }
                // Range is 0 to 9999 and the checks pass when it is at most the threshold, so a
                // threshold of 500 gives 501 chances in 10000.
                int random = Random.Range(0, 10000);
                if (SkillNumber == 1)
                {
                    // Float arithmetic: at Mining 0 the threshold is 100/20*100 = 500, about 5
                    // percent; at Mining 1 it is 100/40*100 = 250, so the chance halves each time
                    // skill plus one doubles.
                    if (random <= (int)((100 / (20 * (Mining + 1))) * 100))
                    {
                        Mining += 0.1f;
                        FindObjectOfType<TextPanel>().TextSend("Mining + 0.1");
                        PlayerPrefs.SetFloat("Mining", Mining);
                    }
                }
                else if (SkillNumber == 2)
                {
                    if (random <= (int)((100 / (20 * (Lumberjacking + 1))) * 100))
                    {
                        Lumberjacking += 0.1f;
                        FindObjectOfType<TextPanel>().TextSend("Lumberjacking + 0.1");
                        PlayerPrefs.SetFloat("Lumberjacking", Lumberjacking);
                    }
                }
                else if (SkillNumber == 3)
                {
                    if (random <= (int)((100 / (20 * (Fishing + 1))) * 100))
                    {
                        Fishing += 0.1f;
                        FindObjectOfType<TextPanel>().TextSend("Fishing + 0.1");
                        PlayerPrefs.SetFloat("Fishing", Fishing);
                    }
                }
                // Runs for any SkillNumber, including values outside 1 to 3, which add the item
                // but raise no skill.
                Inventory.SaveInt();
            }
        }
        [PunRPC]
        public void AddSkill(int SkillNumber)
        {
            if (photonView.isMine)
            {
                int random = Random.Range(0, 10000);
                // Only SkillNumber 1 is handled, with the same chance formula as AddItemS.
                if (SkillNumber == 1)
                {
                    if (random <= (int)((100 / (20 * (Swordsmanship + 1))) * 100))
                    {
                        Swordsmanship += 0.1f;
                        FindObjectOfType<TextPanel>().TextSend("Swordsmanship + 0.1");
                        PlayerPrefs.SetFloat("Swordsmanship", Swordsmanship);
                    }
                }
            }
        }
        [PunRPC]
        public void WarpSound(int SoundMap)
        {
            if (photonView.isMine)
            {
                // A SoundMap of 0 leaves the current music unchanged.
                if (SoundMap != 0)
                {
                    FindObjectOfType<MusicManager>().MusicLocation1(SoundMap);
                }
            }
        }
        [PunRPC]
        public void OpenMap(int world, int number)
        {
            if (photonView.isMine)
            {
                // The key joins both numbers after Word, so world 1 number 2 gives Word12.
                PlayerPrefs.SetInt("Word" + world + number, 1);
                FindObjectOfType<TextPanel>().TextSend("New location is open");
            }
        }
        [PunRPC]
        public void TextShowPlayer(string TextInput1)
        {
            // No ownership check, so every copy receiving the call shows the text on Shat.
            Shat.text = TextInput1;
        }
        [PunRPC]
        public IEnumerator TextShowPlayerDel()
        {
            // Being an IEnumerator, the label clears three seconds later only when run as a
            // coroutine.
            yield return new WaitForSeconds(3f);
            Shat.text = "";
        }
    }

    [System.Serializable]
    public class Word
    {
        public bool[] level = new bool[3];
    }
}
