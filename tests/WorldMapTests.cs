/*
 * Drives the world map from start to finish. A statue trigger opens a place, and LoadWorldMap then
 * shows only the opened one. A screen click walks the player to the point under the camera centre.
 * The go button loads the touched town's scene and saves the player's x in PlayerPrefs. A second
 * test sets a fixed random seed and starts a long walk, so that an encounter interrupts it and
 * loads its own scene.
 */
using System.Collections.Generic;
using Assets.Scripts.WorldMap;
using UnityEngine;
using Xunit;

public class WorldMapTests
{
    readonly List<string> loads;
    readonly worldMapPlayerController player;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test starts with a reset engine, an
    /// empty load list and a player saved at (1, 1).
    /// </summary>
    public WorldMapTests()
    {
        Engine.Reset();
        loads = Scene.Loads();
        PlayerPrefs.SetFloat("PositionX", 1f);
        PlayerPrefs.SetFloat("PositionY", 1f);
        var go = new GameObject("MapPlayer");
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        player = go.AddComponent<worldMapPlayerController>();
        player.Loading = new GameObject("Loading");
        player.Loading.SetActive(false);
        player.speed = 10f;
        player.distanceStop = 0.1f;
    }

    [Fact]
    public void StatueOpensAPlaceAClickWalksThereAndGoLoadsIt()
    {
        var message = Scene.TextPanel();
        var statue = new GameObject("Statue").AddComponent<OpenMapStatue>();
        statue.level = 1;
        statue.mapNumber = 2;
        // The statue has level 1 and map 2, and it is touched by an object named swing big; the
        // panel text confirms that a place was opened.
        Engine.TriggerEnter(statue.gameObject.AddComponent<BoxCollider2D>(), new GameObject("swing big").AddComponent<BoxCollider2D>());
        Assert.Equal("New location is open", message.text);

        var places = new GameObject("Places");
        places.SetActive(false);
        var map = places.AddComponent<LoadWorldMap>();
        Scene.Set(map, "_worldNember", 1);
        map.Map1g = new[] { new GameObject("A"), new GameObject("B"), new GameObject("C") };
        foreach (var place in map.Map1g)
            place.SetActive(false);
        map.Word1 = new bool[3];
        // Places stays inactive until all its fields are set, so LoadWorldMap's start-up code sees
        // the finished arrays.
        places.SetActive(true);
        player.NoVstretsa = true;
        var controller = new GameObject("WorldMap").AddComponent<WorldMapController>();
        controller.Loading = player.Loading;
        new GameObject("Clicker").AddComponent<ScreenClicker>().stop = controller;
        var cam = new GameObject("Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(4f, 1f, -10f);
        new GameObject("Ground").AddComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
        Engine.Frame();
        // Only C, at index 2, is active, which matches mapNumber 2. The player is placed back at
        // the saved (1, 1).
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(map.Map1g, p => p.activeSelf));
        Assert.Equal(new Vector3(1f, 1f, 0f), player.transform.position);

        // The click at (960, 540) is expected to land at the camera's (4, 1). At speed 10 the
        // 3-unit walk takes 0.3 s, so the player stops within distanceStop 0.1 inside 0.5 s.
        Input.mousePosition = new Vector3(960f, 540f, 0f);
        Input.Press("Fire1");
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(player.transform.position, new Vector3(4f, 1f, 0f)) <= 0.1f);

        var town = new GameObject("Town").AddComponent<worldMapGoMap>();
        town.NameScene = "P1_Map01";
        Engine.TriggerEnter(town.gameObject.AddComponent<BoxCollider2D>(), player.GetComponent<BoxCollider2D>());
        float x = player.transform.position.x;
        controller.bottonGo();
        Engine.Frame();
        Assert.True(controller.Loading.activeSelf);
        Assert.Equal(new[] { "P1_Map01" }, loads);
        // bottonGo saves the player's current x, so the saved value must equal the x read before
        // the call.
        Assert.Equal(x, PlayerPrefs.GetFloat("PositionX"));
    }

    [Fact]
    public void AnEncounterStopsTheWalkBlinksAndLoadsItsScene()
    {
        player.WarningWstretsa = "Encounter";
        player.PlayerSprite = new Sprite();
        // Seed 2 fixes the random draws, so the encounter comes during the 2.1 s walk toward x
        // 100, and the blink has reached PlayerSprite by then. The saved x later shows that the
        // walk stopped.
        Random.InitState(2);
        Engine.Frame();
        player.player = new Vector3(100f, 1f, 0f);
        Engine.Run(2.1f);
        float x = player.transform.position.x;
        Assert.Same(player.PlayerSprite, player.GetComponent<SpriteRenderer>().sprite);

        Engine.Run(3.2f);
        Assert.Equal(new[] { "Encounter" }, loads);
        Assert.Equal(x, PlayerPrefs.GetFloat("PositionX"));
    }
}
