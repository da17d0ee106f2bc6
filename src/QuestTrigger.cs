/*
 * Gives a repeatable, randomly rolled fetch quest when the local player's "swing big" collider
 * touches it. The first contact rolls one of three items and a count, shows the request through a
 * Dialog RPC and sets QuestNoYes. Later contacts repeat the request until the player holds enough,
 * then remove the items, send AddMonney and clear QuestNoYes, so the next contact rolls a new
 * quest.
 */
using UnityEngine;

public class QuestTrigger : MonoBehaviour
{

    public Inventory Inventory;
    public int questNumber;
    public bool QuestNoYes;
    public int IDLootQuest;
    public string nameLootQuest;
    public int CountLootQuest;
    public int intReward;

    PhotonView target;
    string[] Dialogi = new string[2];

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the swinging player's own client handles the contact.
        if (collision.gameObject.name == "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine)
        {
            Inventory = collision.GetComponentInParent<PlayerInventory>().Inventory;

            if (!QuestNoYes)
            {
                // Range(1, 4) on ints gives 1, 2 or 3, one for each item below.
                questNumber = Random.Range(1, 4);

                if (questNumber == 1)
                {
                    IDLootQuest = 39;
                    nameLootQuest = "carrot";
                }
                else if (questNumber == 2)
                {
                    IDLootQuest = 40;
                    nameLootQuest = "nut";
                }
                else if (questNumber == 3)
                {
                    IDLootQuest = 41;
                    nameLootQuest = "egg";
                }
                // The count is 10 to 39 and the reward is 8 gold per item, so 25 items pay 200.
                CountLootQuest = Random.Range(10, 40);
                intReward = CountLootQuest * 8;
                Dialogi[0] = "Hi";
                Dialogi[1] = "Find " + CountLootQuest + " the " + nameLootQuest;
                target = collision.gameObject.GetComponentInParent<PhotonView>();
                target.RPC("Dialog", PhotonTargets.All, Dialogi, 0);
                QuestNoYes = true;
                return;
            }
            if (QuestNoYes)
            {
                if (Inventory.ItemInfo(IDLootQuest) < CountLootQuest)
                {

                    Dialogi[0] = "Hi";
                    Dialogi[1] = "Find " + CountLootQuest + " the " + nameLootQuest;
                    target = collision.gameObject.GetComponentInParent<PhotonView>();
                    target.RPC("Dialog", PhotonTargets.All, Dialogi, 0);
                    return;
                }
                if (Inventory.ItemInfo(IDLootQuest) >= CountLootQuest)
                {
                    Dialogi[0] = "You get " + CountLootQuest + " " + nameLootQuest;
                    Dialogi[1] = "Found  " + intReward +" Gold";
                    target = collision.gameObject.GetComponentInParent<PhotonView>();
                    target.RPC("Dialog", PhotonTargets.All, Dialogi, 0);

                    Inventory.ItemInfo4(IDLootQuest, CountLootQuest);
                    Inventory.updateItemList();
                    Inventory.stackableSettings();

                    if (target != null)
                    {
                        if (target.isMine || target.isSceneView)
                        {
                            target.RPC("AddMonney", PhotonTargets.All, intReward);
                        }
                    }
                    // Clearing the flag makes the next contact roll a new quest.
                    QuestNoYes = false;
                    return;
                }
            }
        }
    }
}
