/*
 * Checks the spawners that fill zones with enemies while a player is inside. The constructor
 * registers a Wolf prefab tagged Enemy and builds a player with a PlayerController, an empty swing
 * big child and a box collider. Mobs counts objects by the Enemy tag, so every check counts the
 * live Wolf copies. Spawner gives a zone a 4 by 4 size and a PhotonView before adding the spawner
 * component.
 */
using UnityEngine;
using Xunit;

public class SpawningTests
{
    readonly BoxCollider2D player;

    public SpawningTests()
    {
        Engine.Reset();
        var wolf = Engine.Prefab("Wolf");
        wolf.tag = "Enemy";
        wolf.AddComponent<PhotonView>();
        wolf.AddComponent<SpriteRenderer>();
        var go = new GameObject("Player");
        go.AddComponent<PhotonView>();
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        new GameObject("swing big").transform.SetParent(go.transform);
        go.AddComponent<PlayerController>();
        player = go.AddComponent<BoxCollider2D>();
    }

    static int Mobs()
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Length;
    }

    static T Spawner<T>(Collider2D zone) where T : Component
    {
        zone.size = new Vector2(4f, 4f);
        zone.gameObject.AddComponent<PhotonView>();
        return zone.gameObject.AddComponent<T>();
    }

    [Fact]
    public void ZoneFillsToItsCapRefillsAKillAndClearsWhenThePlayerLeaves()
    {
        var trigger = new GameObject("Spawner").AddComponent<BoxCollider2D>();
        var spawner = Spawner<GameControllerEarth>(trigger);
        spawner.enemy = new[] { (GameObject)Resources.Load("Wolf") };
        spawner.Resp = new Collider2D[] { trigger };
        spawner.MaxEnemy = 2;
        // Three seconds with no player inside spawn nothing.
        Engine.Run(3f);
        Assert.Equal(0, Mobs());

        Engine.TriggerEnter(trigger, player);
        // 6.1 s after entry the zone holds exactly MaxEnemy 2 enemies, placed inside the trigger's
        // bounds.
        Engine.Run(6.1f);
        var mobs = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, mobs.Length);
        Assert.True(trigger.bounds.Contains(mobs[1].transform.position));

        Object.Destroy(mobs[0]);
        // KilledEnemy reports the kill; 2.1 s later the zone is back at its cap of 2.
        spawner.KilledEnemy();
        Engine.Frame();
        Assert.Equal(1, Mobs());
        Engine.Run(2.1f);
        Assert.Equal(2, Mobs());

        // Leaving clears every enemy within a frame.
        Engine.TriggerExit(trigger, player);
        Engine.Frame();
        Assert.Equal(0, Mobs());

        // Leaving before the cap stops the first spawns too.
        Engine.TriggerEnter(trigger, player);
        Engine.Run(2.1f);
        Engine.TriggerExit(trigger, player);
        Engine.Run(4.1f);
        Assert.Equal(0, Mobs());
    }

    [Fact]
    public void EveryGroupOfAThreeGroupZoneRefillsOnTheNextEntry()
    {
        var zone = new GameObject("Spawner").AddComponent<BoxCollider2D>();
        var spawner = zone.gameObject.AddComponent<GameControllerEarth2>();
        var wolf = new[] { (GameObject)Resources.Load("Wolf") };
        (spawner.enemy, spawner.enemy2, spawner.enemy3) = (wolf, wolf, wolf);
        spawner.Resp = spawner.Resp2 = spawner.Resp3 = new[] { zone.transform };
        spawner.MaxEnemy = spawner.MaxEnemy2 = spawner.MaxEnemy3 = 1;
        // Two rounds check that the second entry refills all three groups of one enemy each after
        // the first exit cleared them.
        for (int entry = 0; entry < 2; entry++)
        {
            Engine.TriggerEnter(zone, player);
            Engine.Run(3.1f);
            Assert.Equal(3, Mobs());
            Engine.TriggerExit(zone, player);
            Engine.Frame();
            Assert.Equal(0, Mobs());
        }
    }

    [Fact]
    public void SpaceSpawnerCountsOnlyTheEnemiesItSpawned()
    {
        var spawner = new GameObject("GameController").AddComponent<GameController>();
        spawner.enemy = new[] { ((GameObject)Resources.Load("Wolf")).transform };
        spawner.enemySpawnAll = new[] { 0 };
        spawner.MaxEnemy = 1;
        // The player gets its tag only after 5 s; 3 s later exactly MaxEnemy 1 enemy exists.
        Engine.Run(5f);
        player.tag = "Player";
        Engine.Run(3f);
        Assert.Equal(1, Mobs());
    }

    [Fact]
    public void ARandomWaveComesFromTheMasterClientAlone()
    {
        var zone = new GameObject("Resp").AddComponent<BoxCollider2D>();
        // Player 2 is master on the first pass, so this client must spawn nothing (range 0 to 0);
        // on the second pass it is master and 1 to 9 enemies are expected.
        PhotonNetwork.SetMasterClient(new PhotonPlayer(2, false));
        for (int i = 0; i < 2; i++)
        {
            // A new event object is made on each pass.
            var events = new GameObject("Events").AddComponent<RandomEventWorldMap>();
            events.AllEnemy = new[] { (GameObject)Resources.Load("Wolf") };
            events.Resp = new Collider2D[] { zone };
            Engine.Run(6f);
            Assert.InRange(Mobs(), i, 9 * i);
            PhotonNetwork.SetMasterClient(PhotonNetwork.player);
        }
    }

    [Fact]
    public void MineSendsAWaveEachEntryUntilItIsCleared()
    {
        var zone = new GameObject("Mine").AddComponent<BoxCollider2D>();
        var mine = Spawner<MineSpawn>(zone);
        mine.enemy = new[] { (GameObject)Resources.Load("Wolf") };
        mine.Resp = new Collider2D[] { zone };
        mine.MaxEnemy = 2;
        Engine.Frame();

        Engine.TriggerEnter(zone, player);
        Engine.Run(1.1f);
        var mobs = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(2, mobs.Length);
        // Mine enemies are drawn at sorting order -2.
        Assert.Equal(-2, mobs[0].GetComponent<SpriteRenderer>().sortingOrder);
        // One of the two enemies is killed before leaving, and the next entry still brings a full
        // wave of 2.
        PhotonNetwork.Destroy(mobs[0]);
        mine.KilledEnemy();
        Engine.Frame();
        Engine.TriggerExit(zone, player);
        Engine.Frame();
        Assert.Equal(0, Mobs());

        Engine.TriggerEnter(zone, player);
        Engine.Run(1.1f);
        Assert.Equal(2, Mobs());
        // Killing the whole wave clears the mine, so the entry after it spawns nothing in 3 s.
        foreach (var mob in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            PhotonNetwork.Destroy(mob);
            mine.KilledEnemy();
        }
        Engine.TriggerExit(zone, player);
        Engine.TriggerEnter(zone, player);
        Engine.Run(3f);
        Assert.Equal(0, Mobs());
    }
}
