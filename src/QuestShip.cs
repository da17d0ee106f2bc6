/*
 * Acts as an NPC quest giver like a single-item quest, but requires three item stacks at once. A
 * "swing big" contact freezes any AiNPCMove on this object, and on the swinging player's own
 * client the first contact shows the start dialog and sets QuestNoYes. Later contacts show the
 * progress dialog until the player holds at least CountLootQuest, CountLootQuest2 and
 * CountLootQuest3 of the three item ids. Then all three are removed, the reward RPCs are sent and
 * revard is set, so only the exit dialog follows. Dialog text comes from the Russian fields when
 * the system language is Russian, and from the English ones otherwise.
 */
using UnityEngine;
using Assets.Scripts.UI;
public class QuestShip : MonoBehaviour
{
    /// <summary>
    /// Three pairs of item id and required amount; every pair must be met before the hand-in.
    /// </summary>
    public int IDLootQuest;
    public int CountLootQuest;
    public int IDLootQuest2;
    public int CountLootQuest2;
    public int IDLootQuest3;
    public int CountLootQuest3;
    public string DialogStart1;
    public string DialogStart2;
    public string DialogStart1Rus;
    public string DialogStart2Rus;
    /// <summary>
    /// Passed unchanged as the second argument of the Dialog RPC with the start lines; DialogString
    /// and DialogExitstring do the same for the progress and exit dialogs.
    /// </summary>
    public int DialogStartString;
    public string Dialog1;
    public string Dialog2;
    public string Dialog1Rus;
    public string Dialog2Rus;
    public int DialogString;
    public string DialogExit1;
    public string DialogExit2;
    public string DialogExit1Rus;
    public string DialogExit2Rus;
    public int DialogExitstring;
    /// <summary>
    /// When set, the hand-in sends AddMonney with intReward. RevardItem likewise sends AddItem with
    /// ItemId and ItemCount, and both may be sent.
    /// </summary>
    public bool RevardMonney;
    public int intReward;
    public bool RevardItem;
    public int ItemId;
    public int ItemCount;
    /// <summary>
    /// Set once the reward has been sent; every later contact shows the exit dialog.
    /// </summary>
    bool revard;

    /// <summary>
    /// Replaced on every contact by the swinging player's inventory, so the checks always use that
    /// player's items.
    /// </summary>
    public Inventory Inventory;
    GameObject Player;
    public Transform goPlayer;

    /// <summary>
    /// False until the start dialog has been shown once.
    /// </summary>
    public bool QuestNoYes;

    /// <summary>
    /// Reused two-line buffer, filled just before each Dialog RPC.
    /// </summary>
    string[] Dialogi = new string[2];

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The collider name must match exactly.
        if (collision.gameObject.name == "swing big")
        {
            if (gameObject.GetComponent<AiNPCMove>() != null)
            {
                // Movement is switched off on every client the swing reaches, before the ownership
                // check below.
                gameObject.GetComponent<AiNPCMove>().canMove = false;
            }
            // Only the swinging player's own client goes on, so the items are taken and the
            // reward is sent once.
            if (!collision.GetComponentInParent<PhotonView>().isMine)
            {
                return;
            }
            Inventory = collision.GetComponentInParent<PlayerInventory>().Inventory;

            if (!QuestNoYes)
            {
                // The enum name of the system language selects the Russian fields when it is
                // "Russian".
                string systemLang = Application.systemLanguage.ToString();
                if (systemLang == "Russian")
                {
                    Dialogi[0] = DialogStart1Rus;
                    Dialogi[1] = DialogStart2Rus;
                    PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                    target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogStartString);
                } else
                {
                    Dialogi[0] = DialogStart1;
                    Dialogi[1] = DialogStart2;
                    PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                    target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogStartString);
                }
                // The quest state lives on this component: it is the local player's progress.
                QuestNoYes = true;
                return;
            }
            if (QuestNoYes)
            {
                // Before the reward, any of the three counts short shows the "still collecting"
                // dialog.
                if (revard || Inventory.ItemInfo(IDLootQuest) < CountLootQuest || Inventory.ItemInfo(IDLootQuest2) < CountLootQuest2 || Inventory.ItemInfo(IDLootQuest3) < CountLootQuest3)
                {
                    if (!revard)
                    {
                        string systemLang = Application.systemLanguage.ToString();
                        if (systemLang == "Russian")
                        {
                            Dialogi[0] = Dialog1Rus;
                            Dialogi[1] = Dialog2Rus;
                            PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                            target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogString);
                        } else
                        {
                            Dialogi[0] = Dialog1;
                            Dialogi[1] = Dialog2;
                            PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                            target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogString);
                        }
                    }

                    // After the reward, the exit dialog repeats and no more items are taken.
                    if (revard)
                    {
                        string systemLang = Application.systemLanguage.ToString();
                        if (systemLang == "Russian")
                        {
                            Dialogi[0] = DialogExit1Rus;
                            Dialogi[1] = DialogExit2Rus;
                            PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                            target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogExitstring);
                        } else
                        {
                            Dialogi[0] = DialogExit1;
                            Dialogi[1] = DialogExit2;
                            PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                            target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogExitstring);
                        }
                    }

                    return;
                }
                // With required counts 3, 2 and 1, a player holding 3, 2 and 0 gets the progress
                // dialog above; holding 3, 2 and 1 reaches this hand-in.
                if (Inventory.ItemInfo(IDLootQuest) >= CountLootQuest && Inventory.ItemInfo(IDLootQuest2) >= CountLootQuest2 && Inventory.ItemInfo(IDLootQuest3) >= CountLootQuest3)
                {
                    Player = collision.gameObject;
                    string systemLang = Application.systemLanguage.ToString();
                    if (systemLang == "Russian")
                        {
                        Dialogi[0] = DialogExit1Rus;
                        Dialogi[1] = DialogExit2Rus;
                        PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                        target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogExitstring);
                    } else
                    {
                        Dialogi[0] = DialogExit1;
                        Dialogi[1] = DialogExit2;
                        PhotonView target = collision.gameObject.GetComponentInParent<PhotonView>();
                        target.RPC("Dialog", PhotonTargets.All, Dialogi, DialogExitstring);
                    }
                    // Each required stack is removed, then the list and stacks are refreshed once.
                    // Only the first hand-in gets here.
                    Inventory.ItemInfo4(IDLootQuest, CountLootQuest);
                    Inventory.ItemInfo4(IDLootQuest2, CountLootQuest2);
                    Inventory.ItemInfo4(IDLootQuest3, CountLootQuest3);
                    Inventory.updateItemList();
                    Inventory.stackableSettings();

                    PhotonView target2 = collision.GetComponentInParent<PhotonView>();
                    if (target2 != null && revard == false)
                    {
                        if (RevardMonney)
                        {
                            // Rewards go as RPCs to all clients on the player's PhotonView.
                            target2.RPC("AddMonney", PhotonTargets.All, intReward);
                        }
                        if (RevardItem)
                        {
                            target2.RPC("AddItem", PhotonTargets.All, ItemId, ItemCount);
                        }
                        revard = true;
                    }
                    return;
                }
            }
        }
    }
}
