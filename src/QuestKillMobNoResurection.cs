/*
 * Runs a staged kill quest on an NPC that the local player's swing touches. Each MonstersQ entry
 * is one stage. The first touch of a stage sends its prompt. Later touches prune destroyed
 * monsters from the stage's list, then either repeat the prompt or, once none remain, send the win
 * text, pay intReward and move to the next stage. After the last stage, every touch repeats that
 * stage's win text. Each text goes through the player's Dialog RPC, in Russian when the system
 * language is Russian.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestKillMobNoResurection : MonoBehaviour
{
    /// <summary>
    /// One entry per stage, in order; questNumber indexes it.
    /// </summary>
    public MonstersQ[] Monsters;
    public Inventory Inventory;
    /// <summary>
    /// Number of stages to play; once questNumber reaches it, the quest is finished and only the
    /// final win text is shown.
    /// </summary>
    public int itogQuest;
    /// <summary>
    /// Current stage index; it is private and not serialized, so progress starts at stage 0
    /// whenever the component loads.
    /// </summary>
    int questNumber = 0;
    /// <summary>
    /// True from sending a stage's prompt until that stage is completed.
    /// </summary>
    public bool QuestNoYes;
    public int intReward;
    PhotonView target;
    /// <summary>
    /// Two dialog lines sent with the Dialog RPC; the first is left empty here.
    /// </summary>
    string[] Dialogi = new string[2];
    public int OpenMapWorld;
    public int OpenMapNumber;
    void OnTriggerEnter2D(Collider2D collision)
    {

        // Only the local player's collider named "swing big" talks to this villager, so another
        // player's swing does not use up a stage here.
        if (collision.gameObject.name == "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine)
        {
            if (Inventory == null)
            {
                // Cached on first contact from the player's stats component.
                Inventory = collision.GetComponentInParent<Assets.Scripts.UI.statsPlayer>().Inventory;
            }
            // Finished quest. Example: itogQuest 2 means stages 0 and 1; after stage 1 completes,
            // questNumber is 2, so Monsters[1]'s win text is repeated.
            if (itogQuest == questNumber)
            {
                string language = Application.systemLanguage.ToString();
                if (language == "Russian")
                {
                    Dialogi[0] = string.Empty;
                    // Concatenating with string.Empty turns a null text field into an empty string
                    // before it is sent.
                    Dialogi[1] = string.Empty + Monsters[itogQuest - 1].DialogWinRus;
               PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);
                }
                else
                {
                    Dialogi[0] = string.Empty;
                    Dialogi[1] = string.Empty + Monsters[itogQuest - 1].DialogWin;
        PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);
 
                }
               
            }
            else
            {
                // First touch of this stage: show its prompt and mark it as given.
                if (!QuestNoYes)
                {
                    string language = Application.systemLanguage.ToString();
                    if (language == "Russian")
                    {
                        Dialogi[0] = string.Empty;
                        Dialogi[1] = string.Empty + Monsters[questNumber].DialogiQRus;
                        PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);
 
                    }
                    else
                    {
                        Dialogi[0] = string.Empty;
                        Dialogi[1] = string.Empty + Monsters[questNumber].DialogiQ;
        PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);
 
                    }
                    QuestNoYes = true;
                }
                else if (QuestNoYes)
                {
                    // Unity's == null is also true for destroyed objects, so this drops killed
                    // monsters; decrementing i re-checks the element that shifted into the freed
                    // slot, e.g. [dead, dead, A] becomes [A] in one pass.
                    for (int i = 0; i < Monsters[questNumber].MonsterCount.Count; i++)
                    {

                        if (Monsters[questNumber].MonsterCount[i] == null)
                        {
                            Monsters[questNumber].MonsterCount.RemoveAt(i);
                            i--;
                        }
                    }

                    for (int i = 0; i < Monsters[questNumber].MonsterCount.Count; i++)
                    {

                        if (Monsters[questNumber].MonsterCount[i] == null)
                        {
                            Monsters[questNumber].MonsterCount.RemoveAt(i);
                            i--;
                        }
                    }
                    for (int i = 0; i < Monsters[questNumber].MonsterCount.Count; i++)
                    {

                        if (Monsters[questNumber].MonsterCount[i] == null)
                        {
                            Monsters[questNumber].MonsterCount.RemoveAt(i);
                            i--;
                        }
                    }

                    // Monsters are still alive, so the stage prompt is repeated.
                    if (Monsters[questNumber].MonsterCount.Count != 0)
                    {
                        string language = Application.systemLanguage.ToString();
                        if (language == "Russian")
                        {
                            Dialogi[0] = string.Empty;
                            Dialogi[1] = string.Empty + Monsters[questNumber].DialogiQRus;
        PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);

                        }
                        else
                        {
                            Dialogi[0] = string.Empty;
                            Dialogi[1] = string.Empty + Monsters[questNumber].DialogiQ;
                 PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,1);

                        }

                    }
                    else if (Monsters[questNumber].MonsterCount.Count == 0)
                    {
                        
                        // Every monster of this stage is gone: send the win text, pay, and
                        // advance.
                        PhotonView pv = collision.gameObject.GetComponentInParent<PhotonView>();
                        string language = Application.systemLanguage.ToString();
                        if (language == "Russian")
                        {
                            Dialogi[0] = string.Empty;

                            Dialogi[1] = string.Empty + Monsters[questNumber].DialogWinRus;
                            pv.RPC("Dialog", PhotonTargets.All, Dialogi, 1);
                        }
                        else
                        {
                            Dialogi[0] = string.Empty;
                            Dialogi[1] = string.Empty + Monsters[questNumber].DialogWin;
                            pv.RPC("Dialog", PhotonTargets.All, Dialogi, 1);

                        }

                        if (pv != null)
                        {
                            if (pv.isMine || pv.isSceneView)
                            {
              // Pays intReward on all clients through the player's AddMonney RPC.
              pv.RPC("AddMonney", PhotonTargets.All,intReward);
                            }
                        }

                        // The OpenMap RPC, with OpenMapWorld and OpenMapNumber, is sent only on
                        // completing the last stage (index itogQuest - 1).
                        if (questNumber ==  itogQuest-1 && pv.isMine)
                        {
                            pv.RPC("OpenMap",PhotonTargets.All,OpenMapWorld,OpenMapNumber);
                        }
                        // Clearing QuestNoYes before advancing makes the next touch show the new
                        // stage's prompt instead of checking its monsters.
                        QuestNoYes = false;
                        questNumber++;
                    }

                }

            }
        }
    }

    /// <summary>
    /// Serializable so stages can be filled in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class MonstersQ
    {
        /// <summary>
        /// Monsters that must die for this stage; an empty list completes the stage on the touch
        /// after its prompt.
        /// </summary>
        public List<GameObject> MonsterCount = new List<GameObject>();
        public string DialogiQ;
        public string DialogWin;
        public string DialogiQRus;
        public string DialogWinRus;
    }

}
