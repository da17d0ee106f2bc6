/*
 * Shop trigger that fills the scene's SellLaser with this shop's eight item ids and costs, its
 * name and the entering player's statsPlayer, then opens it. It reacts only to a collider named
 * swing big whose parent PhotonView is owned locally, so only the local player's own swing opens
 * the shop on that client.
 */
using UnityEngine;
using Assets.Scripts.UI;

public class ShopDown : MonoBehaviour
{
    public string NameShop;
    public SellLaser LaserDown;
    public GameObject collision;

    /// <summary>
    /// Id and cost pairs, copied slot by slot into SellLaser.
    /// </summary>
    public int _idItem1;
    public int _costItem1;

    public int _idItem2;
    public int _costItem2;

    public int _idItem3;
    public int _costItem3;

    public int _idItem4;
    public int _costItem4;

    public int _idItem5;
    public int _costItem5;

    public int _idItem6;
    public int _costItem6;

    public int _idItem7;
    public int _costItem7;

    public int _idItem8;
    public int _costItem8;


    // Start is called before the first frame update
    void Start()
    {
 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "swing big" && collision.gameObject.GetComponentInParent<PhotonView>().isMine)
        {
            // SellLaser is looked up each time the shop opens, and every field is written before
            // ShopOpen so the shop shows this shop's stock.
            LaserDown = GameObject.FindObjectOfType<SellLaser>();
            LaserDown.collision = collision.gameObject.GetComponentInParent<statsPlayer>();
            LaserDown.idItem1 = _idItem1;
            LaserDown.costItem1 = _costItem1;
            LaserDown.idItem2 = _idItem2;
            LaserDown.costItem2 = _costItem2;
            LaserDown.idItem3 = _idItem3;
            LaserDown.costItem3 = _costItem3;
            LaserDown.idItem4 = _idItem4;
            LaserDown.costItem4 = _costItem4;
            LaserDown.idItem5 = _idItem5;
            LaserDown.costItem5 = _costItem5;
            LaserDown.idItem6 = _idItem6;
            LaserDown.costItem6 = _costItem6;
            LaserDown.idItem7 = _idItem7;
            LaserDown.costItem7 = _costItem7;
            LaserDown.idItem8 = _idItem8;
            LaserDown.costItem8 = _costItem8;

            LaserDown.NameShopText = NameShop;
            LaserDown.ShopOpen();
        }
    }
}
