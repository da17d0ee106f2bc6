/*
 * Gives a fixed fetch quest when the local player's swing touches the NPC. The first touch sets a
 * goal of 5 items with ID 39 and a reward of 5 × 8 = 40 gold, and sends it through the Dialog RPC.
 * Later touches compare the Inventory count for that ID with the goal and repeat the request until
 * it is met. Once it is met, the NPC sends the reward text, passes the ID and count to ItemInfo4,
 * refreshes the inventory, pays through AddMonney and runs Go2. Clearing QuestNoYes then lets the
 * quest start over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.UI;

public class QuestStart : MonoBehaviour
{
    /// <summary>
    /// Passed as the second argument of every Dialog RPC sent here.
    /// </summary>
    public int line;
    public Inventory Inventory;

    GameObject Player;
    PhotonView target;
    string[] Dialogi = new string[2];
    public int questNumber;
    public bool QuestNoYes;
    public int IDLootQuest;
    public string nameLootQuest;
    public int CountLootQuest;
    public int intReward;
    /// <summary>
    /// Destination the player is moved to while the vignette is at full intensity.
    /// </summary>
    public Transform goPlayer;
    public VignetteAndChromaticAberration CameraEffect;



    void Start()
    {
        if (Inventory == null)
        {
            // Falls back to the inventory referenced by the scene's FindAllObjects.
            Inventory = FindObjectOfType<FindAllObjects>().InventoryItems.GetComponent<Inventory>();
        }
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
       
        // Only the local player's swing counts, so another player's swing takes nothing here.
        if (collision.gameObject.name== "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine)
        {
            if (!QuestNoYes)
            {
                // Quest values are set here on each fresh start, overwriting any inspector values.
                questNumber = 1;
                nameLootQuest = "carrot";
                IDLootQuest = 39;
                CountLootQuest = 5;
                intReward = CountLootQuest * 8;
                Dialogi[0] = "Hi";
                Dialogi[1] = "Find " + CountLootQuest + " the " + nameLootQuest;
                PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,line);
                QuestNoYes = true;
            }
            else if (QuestNoYes)
            {
                  // Same lookup as in Start, repeated whenever the field is still unset.
                  if (Inventory == null)
            {
                Inventory =  FindObjectOfType<FindAllObjects>().InventoryItems.GetComponent<Inventory>();
            }
                if (Inventory.ItemInfo(IDLootQuest) < CountLootQuest)
                {
                    Dialogi[0] = "Hi";
                    Dialogi[1] = "Find " + CountLootQuest + " the " + nameLootQuest;
        PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("Dialog",PhotonTargets.All,Dialogi,line);

                }
                else if (Inventory.ItemInfo(IDLootQuest) >= CountLootQuest)
                {
                    // Stored for Go2, which reads the player's camera and moves the player.
                    Player = collision.gameObject;
                    
                    Dialogi[0] = "You get " +CountLootQuest + " "+ nameLootQuest;
                    Dialogi[1] = "Found  " + intReward + " Gold";
                    PhotonView pv=collision.gameObject.GetComponentInParent<PhotonView>();
                    pv.RPC("Dialog",PhotonTargets.All,Dialogi,line);

                    Inventory.ItemInfo4(IDLootQuest, CountLootQuest);
                    Inventory.updateItemList();
                    Inventory.stackableSettings();
                    if (pv != null)
                    {
                        if (pv.isMine||pv.isSceneView)
                        {
                            pv.RPC("AddMonney", PhotonTargets.All,intReward);
                        }
                    }
                    // Started before QuestNoYes is cleared; the fade runs over later frames while
                    // the quest is already reset.
                    StartCoroutine(Go2());
                    QuestNoYes = false;
                }
            }
        }

    }
    public IEnumerator Go2()
    {
        // Takes the vignette component from the Camera referenced by the player's
        // PlayerController.
        CameraEffect = Player.GetComponentInParent<PlayerController>().Camera.GetComponent<VignetteAndChromaticAberration>();
        while (true)
        {
            // Raises intensity by 0.1 every 0.1 s; from 0 that takes about nine steps, near 0.9 s,
            // before it is set to 1.
            yield return new WaitForSeconds(0.1f);
            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity += 0.1f;
            if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity >= 0.9)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 1f;
                break;
            }
        }
        // The move happens at full intensity, between the fade up and the fade down.
        Player.GetComponentInParent<PlayerInventory>().gameObject.transform.position = goPlayer.position;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity -= 0.1f;
            // Lowers intensity by 0.1 every 0.1 s until it is at most 0.1, then sets it to 0.
            if (CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity <= 0.1)
            {
                CameraEffect.GetComponent<VignetteAndChromaticAberration>().intensity = 0;
                break;
            }
        }
    }
}
