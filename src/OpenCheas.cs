/*
 * Opens a chest when a hitbox named "swing big" enters its trigger, and may grant up to three
 * items. The client that owns the swinging view rolls the loot once, and so does every client when
 * the view is scene-owned. Each item won is sent through an AddItem RPC on that view to all
 * clients.
 */
using UnityEngine;

public class OpenCheas : Photon.MonoBehaviour
{
    public Sprite[] SpriteCheas;
    public GameObject Sound;
    public bool openCheas;
    public int nameItem1;
    public int nameItem2;
    public int nameItem3;
    public int countItem1Min;
    public int countItem1Max;
    public int countItem2Min;
    public int countItem2Max;
    public int countItem3Min;
    public int countItem3Max;
    public int RateLoot1;
    public int RateLoot2;
    public int RateLoot3;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "swing big")
        {
            PhotonView tmpView = collision.GetComponentInParent<PhotonView>();

            if (tmpView != null)
            {
                // Swings from views that are neither owned by this client nor scene-owned roll no
                // loot here.
                if (tmpView.isMine || tmpView.isSceneView)
                {
                    if (!openCheas)
                    {
                        // Only the swing's owner hears the opening sound, and that sound object is
                        // destroyed after six seconds.
                        if (tmpView.isMine)
                        {
                            GameObject tmpSound = Instantiate(Sound, transform.position, transform.rotation);
                            Destroy(tmpSound, 6);
                        }

                        // All three slots share one roll from 0 to 9999, and an item drops when
                        // roll <= its rate. A rate of 2500 gives 2501 chances in 10000. So a
                        // lower-rate item drops only on rolls where every filled slot with a
                        // higher rate drops as well.
                        int roll = Random.Range(0, 10000);

                        // An item id of 0 leaves that slot empty.
                        if (nameItem1 != 0)
                        {
                            if (roll <= RateLoot1)
                            {
                                // The maximum is exclusive, so a min of 1 and a max of 4 give a
                                // count of 1, 2 or 3.
                                int countItem1 = Random.Range(countItem1Min, countItem1Max);
                                tmpView.RPC("AddItem", PhotonTargets.All, nameItem1, countItem1);
                            }
                        }
                        if (nameItem2 != 0)
                        {
                            if (roll <= RateLoot2)
                            {
                                int countItem2 = Random.Range(countItem2Min, countItem2Max);
                                tmpView.RPC("AddItem", PhotonTargets.All, nameItem2, countItem2);
                            }
                        }
                        if (nameItem3 != 0)
                        {
                            if (roll <= RateLoot3)
                            {
                                int countItem3 = Random.Range(countItem3Min, countItem3Max);
                                tmpView.RPC("AddItem", PhotonTargets.All, nameItem3, countItem3);
                            }
                        }
                    }
                }

                // Every client that sees the swing marks the chest open, so no player loots it
                // again. SpriteCheas needs at least two entries.
                GetComponent<SpriteRenderer>().sprite = SpriteCheas[1];
                openCheas = true;
            }
        }
    }
}
