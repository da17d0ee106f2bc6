/*
 * Sets the starting world map position and gives the player a sword from an NPC. Start stores the
 * same coordinates in PlayerPrefs and in UIButtonManager.WorldMapPosition. When the local player's
 * swing touches the NPC while the second equipment slot is empty, it sends AddItemEquip, shows
 * text messages and applies the equipped item's effects through PlayerInventory.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts.UI;
using Random = UnityEngine.Random;

public class StartGiveSword : Photon.MonoBehaviour
{
    /// <summary>
    /// Limits the map-opened message to once per instance of this component.
    /// </summary>
    bool _oneMap;
    Inventory _characterSystemP;

    private void Start()
    {
        PlayerPrefs.SetFloat("PositionX", 9.54f);
        PlayerPrefs.SetFloat("PositionY", 19.24f);
        Assets.Scripts.UI.UIButtonManager.WorldMapPosition = new Vector2(9.54f, 19.24f);
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // Only the local player's swing counts, so the sword is sent once, by the client whose
        // equipment is checked.
        if (collision.gameObject.name == "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine)
        {
            _characterSystemP = FindObjectOfType<FindAllObjects>().CharacterEquip.GetComponent<Inventory>();
            // Child 1 is the second equipment slot; the sword is given only while that slot holds
            // nothing.
            if (_characterSystemP.SlotContainer.transform.GetChild(1).childCount == 0)
            {
                PhotonView pv = collision.gameObject.GetComponentInParent<PhotonView>();
                pv.RPC("AddItemEquip", PhotonTargets.All,1,9);
                FindObjectOfType<TextPanel>().TextSend("You took the sword");
                if (!_oneMap)
                {
                    FindObjectOfType<TextPanel>().TextSend("Map Patric House is open", Color.yellow);
                    _oneMap = true;
                }
                // Checked again after the RPC; the consume and gear effects are applied to the
                // player only if the slot now holds an item.
                if (_characterSystemP.SlotContainer.transform.GetChild(1).childCount != 0)
                {
                    collision.GetComponentInParent<PlayerInventory>().OnConsumeItem(_characterSystemP.SlotContainer.transform.GetChild(1).GetChild(0).gameObject.GetComponent<ItemOnObject>().item);
                    collision.GetComponentInParent<PlayerInventory>().OnGearItem(_characterSystemP.SlotContainer.transform.GetChild(1).GetChild(0).gameObject.GetComponent<ItemOnObject>().item);
                }
            }
        }

    }
}
