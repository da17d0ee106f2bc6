/*
 * Checks three generators of block maps: a framed map, a cave map without a star, and an endless
 * map whose tiles add neighbours at their exits. Blocks supplies the prefabs Block0 to Block10
 * that each generator takes as Cube, and a single Frame runs the generation. Tile and Part
 * assemble endless-map tiles by hand: a numbered tile with an Enter trigger and three hidden exit
 * triggers that point back at the tile's number and transform. Numbered finds a tile by its number
 * and returns null once that tile is gone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GeneratedMapTests
{
    public GeneratedMapTests()
    {
        Engine.Reset();
    }

    static GameObject[] Blocks()
    {
        // Range(0, 11) yields 0 to 10, giving eleven prefabs Block0 to Block10.
        return Enumerable.Range(0, 11).Select(i => Engine.Prefab("Block" + i)).ToArray();
    }

    [Fact]
    public void FramedMapLaysBlocksTwoCellsThickAroundAnEmptyMiddle()
    {
        var map = new GameObject("Map").AddComponent<MapGeneration>();
        (map.mapSize, map.Cube, map.Player) = (new Vector3(10f, 10f, 0f), Blocks(), Engine.Prefab("Player"));
        map.Player.tag = "Player";
        Engine.Frame();

        // On a 10 by 10 map the two outer rings are columns and rows 0, 1, 8 and 9; 64 is 100
        // cells minus the 6 by 6 middle of 36, so every block must sit in those rings.
        var frame = new[] { 0f, 1f, 8f, 9f };
        Assert.Equal(64, map.transform.childCount);
        Assert.All(map.transform.Cast<Transform>(), b => Assert.True(frame.Contains(b.position.x) || frame.Contains(b.position.y)));
        // Each Player-tagged object found stands at x 5, z 5, the middle of the 10 by 10 map.
        var spawns = GameObject.FindGameObjectsWithTag("Player");
        Assert.NotEmpty(spawns);
        Assert.All(spawns, p => Assert.Equal((5f, 5f), (p.transform.position.x, p.transform.position.z)));
    }

    [Fact]
    public void StarlessMapPutsThePlayerBehindAndLeavesOneCellEmpty()
    {
        var player = new GameObject("Player") { tag = "Player" };
        // The root, a Shadow child and a Body child each get a SpriteRenderer; the root starts on
        // layer Player and the body at order 3.
        var body = new[] { player, new GameObject("Shadow"), new GameObject("Body") }.Select(go => go.AddComponent<SpriteRenderer>()).ToArray();
        body[1].transform.SetParent(player.transform);
        body[2].transform.SetParent(player.transform);
        (body[0].sortingLayerName, body[2].sortingOrder) = ("Player", 3);
        var map = new GameObject("Cave").AddComponent<MapGenerationNoStar>();
        (map.mapSize, map.Cube) = (new Vector3(26f, 26f, 0f), Blocks());
        Engine.Frame();

        // After generation the root sorts on Default at order -2 and the body also at -2.
        Assert.Equal(("Default", -2, -2), (body[0].sortingLayerName, body[0].sortingOrder, body[2].sortingOrder));
        // Blocks map back to grid cells by taking off the offset 50 and 45.3 and halving; a block
        // at (100, 95.3) becomes cell (25, 25), the one that must stay empty.
        var cells = map.transform.Cast<Transform>().Select(b => (Mathf.RoundToInt(b.position.x - 50f) / 2, Mathf.RoundToInt(b.position.y - 45.3f) / 2)).ToList();
        // A 26 by 26 grid has 676 cells, so 600 to 675 blocks leaves between 1 and 76 cells empty.
        Assert.InRange(cells.Count, 600, 675);
        Assert.DoesNotContain((25, 25), cells);

        // Once another player is master client, a second generator lays no blocks at all.
        PhotonNetwork.SetMasterClient(new PhotonPlayer(2, false));
        var copy = new GameObject("Cave").AddComponent<MapGenerationNoStar>();
        (copy.mapSize, copy.Cube) = (map.mapSize, map.Cube);
        Engine.Frame();
        Assert.Equal(0, copy.transform.childCount);
    }

    [Fact]
    public void EndlessMapAddsATileAtEachExitAndDropsTheFifthBehind()
    {
        // Tile 0 is the template the exits spawn; tiles 2 to 7 stand in a row at x = (n - 5) * 30,
        // from -90 for tile 2 to 60 for tile 7.
        var prefab = Tile(Engine.Prefab("Map"), 0, null);
        for (int n = 2; n <= 7; n++)
            Tile(new GameObject("Map"), n, prefab).transform.position = new Vector3((n - 5) * 30f, 0f, 0f);
        var walker = new GameObject("Player(Clone)").AddComponent<BoxCollider2D>();

        int number = 7;
        // Each pass enters the newest tile, then one exit: Right from tile 7 at x 60 puts tile 8
        // at (90, 0), Down puts tile 9 at (90, -30), Left puts tile 10 at (60, -30). Each time the
        // tile six numbers below the new one (2, then 3, then 4) is gone and the used exit is
        // hidden again.
        foreach (var (exit, at) in new[] { ("Right", new Vector3(90f, 0f)), ("Down", new Vector3(90f, -30f)), ("Left", new Vector3(60f, -30f)) })
        {
            var tile = Numbered(number++).transform;
            Engine.TriggerEnter(tile.Find("Enter").GetComponent<BoxCollider2D>(), walker);
            Engine.TriggerEnter(tile.Find(exit).GetComponent<BoxCollider2D>(), walker);
            Engine.Frame();
            Assert.Equal(at, Numbered(number).transform.position);
            Assert.Null(Numbered(number - 6));
            Assert.False(tile.Find(exit).gameObject.activeSelf);
        }
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("InfinityMap").Length);
    }

    static GameObject Numbered(int number)
    {
        // FirstOrDefault gives null when no tile has the number, which is how a removed tile shows
        // up.
        return Object.FindObjectsOfType<InfinityNumberMap>().FirstOrDefault(t => t.NumberMap == number)?.gameObject;
    }

    // A tile of the endless map: its number, three hidden exits and the trigger that shows them.
    static GameObject Tile(GameObject tile, int number, GameObject map)
    {
        tile.tag = "InfinityMap";
        var numberMap = tile.AddComponent<InfinityNumberMap>();
        numberMap.NumberMap = number;
        var del = Part(tile, "Enter").AddComponent<InfinityDel>();
        del.deltrigger = del.gameObject;
        (del.show1, del.show2, del.show3) = (Exit<InfinityRight>(tile), Exit<InfinityDown>(tile), Exit<InfinityLeft>(tile));
        return tile;

        GameObject Exit<T>(GameObject parent) where T : Component
        {
            // The child is named after the type with its first eight characters cut off, so
            // InfinityRight gives "Right", the name the endless-map test looks up.
            var go = Part(parent, typeof(T).Name.Substring(8));
            go.SetActive(false);
            // dynamic lets one helper set the same four fields on three exit types; Map falls back
            // to the tile itself when no template is passed, as for tile 0.
            dynamic exit = go.AddComponent<T>();
            (exit.deltrigger, exit.Map, exit.MapPosition, exit.InfinityNumberMap) = (go, map ?? tile, tile.transform, numberMap);
            return go;
        }
    }

    /// <summary>
    /// Every part is a child of the tile with its own BoxCollider2D, so triggers can be entered on
    /// it.
    /// </summary>
    static GameObject Part(GameObject tile, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(tile.transform);
        go.AddComponent<BoxCollider2D>();
        return go;
    }
}
