/*
 * Builds a networked block grid and changes how the player is drawn. Start finds the object tagged
 * Player and sends it and its second child to the Default sorting layer at order -2. On the master
 * client, it then walks a mapSize.x by mapSize.y area in unit steps and spawns one block per cell
 * through PhotonNetwork.Instantiate. Cells sit 2 world units apart with a Perlin noise height on
 * world Z, one cell at offset 25, 25 is left empty, and a weighted roll picks each prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon;

public class MapGenerationNoStar : UnityEngine.MonoBehaviour
{
    public Vector3 mapSize;
    public GameObject[] Cube;
    int number = 0; 
    public GameObject Player;


    // Start is called before the first frame update
    void Start()
    {
        // A Player-tagged object with a SpriteRenderer and at least two children must already
        // exist at this point, or the lookups below throw.
        Player = GameObject.FindGameObjectWithTag("Player");
        Player.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        Player.GetComponent<SpriteRenderer>().sortingOrder = -2;
        // GetChild(1) is the second child by index; its renderer gets the same layer and order as
        // the parent's.
        Player.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        Player.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = -2;
        // Only the master client lays the grid; the others get its blocks through Photon.
        if (PhotonNetwork.player.IsMasterClient)
            StartResp();

    }

    IEnumerator PlayerStart()
    {
        yield return new WaitForSeconds(1);
        Player = GameObject.FindGameObjectWithTag("Player");
        Player.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        Player.GetComponent<SpriteRenderer>().sortingOrder = -2;
        Player.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        Player.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = -2;
    }

    /// <summary>
    /// Spawns every block through Photon, so all clients see the master client's grid. Prefabs are
    /// looked up by Cube[i].name.
    /// </summary>
    void StartResp()
    {
        for (float x = transform.position.x; x < transform.position.x + mapSize.x; x++)
        {
            for (float z = transform.position.y; z < transform.position.y + mapSize.y; z++)
            {
                float y_schm = Mathf.PerlinNoise(x / mapSize.x, z / mapSize.y);
                // Height is the noise value scaled by mapSize.y and rounded, and it becomes the
                // spawn's Z. For example, noise of 0.6 with mapSize.y 30 gives 18.
                int y = Mathf.RoundToInt(y_schm * mapSize.y);

                // This empty branch keeps the cell at offset 25, 25 from the object's position
                // free of blocks. With the object at the origin, that cell is world position 100,
                // 95.3.
                if ((x == 25 + transform.position.x && z == 25 + transform.position.y))
                {
                }
                else
                {
                    // Rand runs from 1 to 13 because the integer maximum is exclusive. Cube[0]
                    // gets 7 of the 13 rolls, Cube[1] gets 4 and Cube[2] gets 1, and a 13 goes to
                    // a second roll over the rarer prefabs, so Cube needs at least 11 entries.
                    int Rand = Random.Range(1, 14);
                    if (Rand >= 1 && Rand <= 7)
                    {
                        // Cells are spaced 2 units apart and offset by 50 and 45.3, so x offsets
                        // 0, 1 and 2 land at 50, 52 and 54. The name must resolve to a prefab that
                        // Photon can load.
                        GameObject BlocStoneAir = PhotonNetwork.Instantiate(Cube[0].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                        // This parenting runs only on the master client that called Instantiate;
                        // the code does not parent the copies that other clients receive.
                        BlocStoneAir.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand >= 8 && Rand <= 11)
                    {
                        GameObject BlocMineraiBoss = PhotonNetwork.Instantiate(Cube[1].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                        BlocMineraiBoss.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 12)
                    {
                        GameObject BlocCases = PhotonNetwork.Instantiate(Cube[2].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                        BlocCases.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 13)
                    {
                        // y_Mineral runs from 1 to 10. A 1 picks Cube[3] and 2 to 8 pick Cube[4]
                        // through Cube[10], while 9 and 10 spawn nothing, so about 1 cell in 65
                        // stays empty.
                        int y_Mineral = Random.Range(1, 11);
                        if (y_Mineral == 1)
                        {
                            GameObject BlocMinerai = PhotonNetwork.Instantiate(Cube[3].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocMinerai.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 2)
                        {
                            GameObject BlocMinerai0 = PhotonNetwork.Instantiate(Cube[4].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocMinerai0.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 3)
                        {
                            GameObject BlocMinerai1 = PhotonNetwork.Instantiate(Cube[5].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocMinerai1.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 4)
                        {
                            GameObject BlocGrotte = PhotonNetwork.Instantiate(Cube[6].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocGrotte.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 5)
                        {
                            GameObject BlocCaseVide = PhotonNetwork.Instantiate(Cube[7].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocCaseVide.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 6)
                        {
                            GameObject BlocO = PhotonNetwork.Instantiate(Cube[8].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocO.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 7)
                        {
                            GameObject BlocZ = PhotonNetwork.Instantiate(Cube[9].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocZ.transform.parent = this.gameObject.transform;
                        }
                        else if (y_Mineral == 8)
                        {
                            GameObject BlocZspawn = PhotonNetwork.Instantiate(Cube[10].name, new Vector3(x * 2 + 50, z * 2 + 45.3f, y), transform.rotation, 0);
                            BlocZspawn.transform.parent = this.gameObject.transform;
                        }
                    }
                }
            }
        }
    }
}
