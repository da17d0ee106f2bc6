/*
 * Holds references to three Inventory components and two UI objects as public fields.
 */
using Assets.Scripts.UI;
using UnityEngine;

public class FindAllObjects : MonoBehaviour
{
    public Inventory InventoryItems;
    public Inventory CharacterEquip;
    public Inventory ShipEquip;
    public GameObject Inventory;
    public GameObject CharacterEquipObj;
}
