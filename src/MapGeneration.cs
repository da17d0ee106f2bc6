/*
 * Lays out a grid of block prefabs when the scene starts, walking a mapSize.x by mapSize.y area
 * from the object's position one unit at a time. Each cell gets a Perlin noise height, which goes
 * to the world Z axis, while the grid's second axis goes to world Y. Blocks appear only on the
 * rows and columns at offsets 0, 1, 8 and 9, chosen by a weighted random roll and parented under
 * this object. The Player prefab is placed wherever the height test in the column at offset 5
 * matches.
 */
using UnityEngine;


public class MapGeneration : MonoBehaviour
{
    public Vector3 mapSize;
    public GameObject[] Cube;
    public GameObject Player;

    // Start is called before the first frame update
    void Start()
    {
        for (float x = transform.position.x; x < transform.position.x + mapSize.x; x++)
        {
            for (float z = transform.position.y; z < transform.position.y + mapSize.y; z++)
            {
                // The noise is sampled at x and z divided by the map size. PerlinNoise returns
                // roughly 0 to 1, which the next line scales by mapSize.y: a value of 0.47 with
                // mapSize.y 20 gives height 9.
                float y_schm = Mathf.PerlinNoise(x / mapSize.x, z / mapSize.y);
                int y = Mathf.RoundToInt(y_schm * mapSize.y);

                // The player spawns in the column at x offset 5 for each cell whose rounded height
                // equals transform.position.y plus 5, so that column may spawn no player or
                // several.
                if (x == 5 + transform.position.x)
                {
                    if (y == 5 + transform.position.y)
                    {
                        GameObject PlayerSpawn = Instantiate(Player);
                        PlayerSpawn.transform.position = new Vector3(x, z, y);
                    }
                }

                // For a map at the origin with mapSize 10 by 10, the cells where x or z is 0, 1, 8
                // or 9 form a ring of 64 blocks and the inner 6 by 6 stays empty. In a larger map,
                // the cells past offset 9 get blocks only along those four rows and columns.
                if (x==transform.position.x || z == transform.position.y ||
                    x == 9 + transform.position.x || z == 9 + transform.position.y|| 
                    x == 1 + transform.position.x || z == 1 + transform.position.y ||
                    x == 8 + transform.position.x || z == 8 + transform.position.y)
                {
                    // The integer overload excludes its maximum, so Rand runs from 1 to 13.
                    // Cube[0] takes 7 of the 13 outcomes, Cube[1] takes 4, and Cube[2] and Cube[3]
                    // take 1 each, so every ring cell gets a block.
                    int Rand = Random.Range(1, 14);
                    if (Rand >= 1 && Rand <= 7)
                    {
                        GameObject BlocStoneAir = Instantiate(Cube[0]);
                        BlocStoneAir.transform.position = new Vector3(x, z, y);
                        // Parenting under this object groups the generated blocks with it, so they
                        // move with the generator and are destroyed along with it.
                        BlocStoneAir.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand >= 8 && Rand <= 11)
                    {
                        GameObject BlocMineraiBoss = Instantiate(Cube[1]);
                        BlocMineraiBoss.transform.position = new Vector3(x, z, y);
                        BlocMineraiBoss.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 12)
                    {
                        GameObject BlocCases = Instantiate(Cube[2]);
                        BlocCases.transform.position = new Vector3(x, z, y);
                        BlocCases.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 13)
                    {
                        GameObject BlocEtoiles = Instantiate(Cube[3]);
                        BlocEtoiles.transform.position = new Vector3(x, z, y);
                        BlocEtoiles.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 14)
                    {
                        GameObject BlocMilieu = Instantiate(Cube[0]);
                        BlocMilieu.transform.position = new Vector3(x, z, y);
                        BlocMilieu.transform.parent = this.gameObject.transform;
                    }
                    else if (Rand == 15)
                    {
                        int y_Mineral = Random.Range(1, 7);
                        if (y_Mineral == 1)
                        {
                            GameObject BlocMinerai = Instantiate(Cube[4]);
                            BlocMinerai.transform.position = new Vector3(x, z, y);
                            BlocMinerai.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 2)
                        {
                            GameObject BlocMinerai0 = Instantiate(Cube[5]);
                            BlocMinerai0.transform.position = new Vector3(x, z, y);
                            BlocMinerai0.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 3)
                        {
                            GameObject BlocMinerai1 = Instantiate(Cube[6]);
                            BlocMinerai1.transform.position = new Vector3(x, z, y);
                            BlocMinerai1.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 4)
                        {
                            GameObject BlocGrotte = Instantiate(Cube[7]);
                            BlocGrotte.transform.position = new Vector3(x, z, y);
                            BlocGrotte.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 5)
                        {
                            GameObject BlocCaseVide = Instantiate(Cube[8]);
                            BlocCaseVide.transform.position = new Vector3(x, z, y);
                            BlocCaseVide.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 6)
                        {
                            GameObject BlocO = Instantiate(Cube[9]);
                            BlocO.transform.position = new Vector3(x, z, y);
                            BlocO.transform.parent = this.gameObject.transform;
                        }
                        if (y_Mineral == 7)
                        {
                            GameObject BlocZ = Instantiate(Cube[10]);
                            BlocZ.transform.position = new Vector3(x, z, y);
                            BlocZ.transform.parent = this.gameObject.transform;
                        }
                    }
                }
            }
        }
    }
}
