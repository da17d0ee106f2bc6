/*
 * Builds a scene with a message panel, the Explosion1 prefab and a moving player, then swings the
 * player's "swing big" child at walls, a grave and a spawned mushroom and checks health, messages
 * and respawns. The constructor resets the engine, so every fact starts from an empty scene. The
 * Skills value on the swing's UseSkill picks what the swing counts as: 1 mines walls, 4 digs
 * graves, and the untouched value only shows the pickaxe message. Ownership of the player's
 * PhotonView is moved to another client and back to show which swings count.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GatheringTests
{
    readonly GameObject player;
    readonly Text message;

    public GatheringTests()
    {
        // Reset comes first so every object made afterwards lands in a fresh scene; Explosion1 is
        // registered because the mining test looks for its clone.
        Engine.Reset();
        message = Scene.TextPanel();
        Engine.Prefab("Explosion1");
        player = MovingTests.Player(Vector3.zero);
        // One frame lets the panel and player start before any test swings.
        Engine.Frame();
    }

    // A wall of 2 hits as its prefab holds it; go is a prefab or an inactive scene object.
    static Wall1HealthManager Wall(GameObject go)
    {
        go.AddComponent<PhotonView>();
        go.AddComponent<BoxCollider2D>();
        var wall = go.AddComponent<Wall1HealthManager>();
        wall.MaxHealth = 2;
        wall.SoundMine = new[] { Engine.Prefab("MineSound") };
        return wall;
    }

    /// <summary>
    /// Builds a respawner whose enemy is a wall prefab, with one live wall as its only child; the
    /// mining test expects that child to vanish and a new copy to appear under the same parent.
    /// </summary>
    Wall1HealthManager SceneWall()
    {
        var resp = new GameObject("WallResp");
        resp.AddComponent<PhotonView>();
        resp.AddComponent<Wall1Resp>().enemy = Wall(Engine.Prefab("Wall")).gameObject;
        var go = new GameObject("Wall");
        // The child stays inactive while its parts are added, so it wakes as a finished wall with
        // MaxHealth 2.
        go.SetActive(false);
        go.transform.SetParent(resp.transform);
        var wall = Wall(go);
        go.SetActive(true);
        return wall;
    }

    [Fact]
    public void APickaxeMinesAWallThatGrowsBackLater()
    {
        var wall = SceneWall();
        var resp = wall.transform.parent;
        player.transform.Find("swing big").GetComponent<UseSkill>().Skills = 1;
        var view = player.GetComponent<PhotonView>();
        // While another client owns the player, its swing leaves the wall at 2, so only the local
        // owner's swings mine.
        view.TransferOwnership(new PhotonPlayer(2, false));
        MovingTests.Swing(player, wall);
        Assert.Equal(2, wall.CurrentHealth);
        view.TransferOwnership(PhotonNetwork.player);

        // Back under local ownership each swing takes one point: 2 to 1, then 1 to 0, which
        // destroys the wall.
        MovingTests.Swing(player, wall);
        Assert.Equal(1, wall.CurrentHealth);
        MovingTests.Swing(player, wall);

        // A destroyed Unity object compares false; its parent is left with no child and an
        // explosion clone is in the scene.
        Assert.False(wall);
        Assert.Equal(0, resp.childCount);
        Assert.True(GameObject.Find("Explosion1(Clone)"));

        // After 15 seconds the respawner holds one new wall at full health 2.
        Engine.Run(15f);
        Assert.Equal(1, resp.childCount);
        Assert.Equal(2, resp.GetChild(0).GetComponent<Wall1HealthManager>().CurrentHealth);
    }

    [Fact]
    public void AGraveTakesOnlyItsDiggersHitsAndOpensOnEveryClient()
    {
        // The grave is built inactive so its health, sound, open and closed objects and bar are
        // set before it wakes.
        var go = new GameObject("Grave");
        go.SetActive(false);
        go.AddComponent<PhotonView>();
        go.AddComponent<BoxCollider2D>();
        var grave = go.AddComponent<GraveHP>();
        grave.MaxHealth = 2;
        grave.Sound = new[] { Engine.Prefab("DigSound") };
        grave.noOpenGrave = new GameObject("Closed");
        grave.OpenGrave = new GameObject("Open");
        grave.OpenGrave.SetActive(false);
        grave.HPmonstra = new GameObject("Bar").AddComponent<Slider>();
        go.SetActive(true);
        player.transform.Find("swing big").GetComponent<UseSkill>().Skills = 4;
        var view = player.GetComponent<PhotonView>();

        // A swing from a player owned elsewhere leaves the grave at 2.
        view.TransferOwnership(new PhotonPlayer(2, false));
        MovingTests.Swing(player, grave);
        Assert.Equal(2, grave.CurrentHealth);

        view.TransferOwnership(PhotonNetwork.player);
        // Here the grave itself is owned by another client while the player is local; its two hits
        // still take it from 2 to 0, showing the open object and hiding the closed one and the
        // bar.
        grave.photonView.TransferOwnership(new PhotonPlayer(2, false));
        MovingTests.Swing(player, grave);
        MovingTests.Swing(player, grave);

        Assert.True(grave.OpenGrave.activeSelf);
        Assert.False(grave.noOpenGrave.activeSelf || grave.HPmonstra.gameObject.activeSelf);
    }

    [Fact]
    public void APlainSwingSaysAPickaxeIsNeeded()
    {
        var wall = SceneWall();

        // With Skills left untouched, the swing shows the pickaxe message and the wall keeps both
        // points.
        MovingTests.Swing(player, wall);

        Assert.Equal("You need a pickaxe", message.text);
        Assert.Equal(2, wall.CurrentHealth);
    }

    [Fact]
    public void ABrokenMushroomClearsItsMine()
    {
        // The mushroom has 1000 points on EnemyHealthManager but only 1 on HealthMushroom, and the
        // single swing below removes it.
        var mushroom = Engine.Prefab("Mushroom");
        mushroom.tag = "Enemy";
        mushroom.AddComponent<PhotonView>();
        mushroom.AddComponent<SpriteRenderer>();
        mushroom.AddComponent<BoxCollider2D>();
        var stats = mushroom.AddComponent<EnemyHealthManager>();
        stats.MaxHealth = 1000;
        FightingTests.Numbers(stats);
        mushroom.AddComponent<HealthMushroom>().MaxHealth = 1;
        mushroom.AddComponent<AiDelMob>();
        // The mine is a BoundsMob zone whose spawner may keep at most one mushroom.
        var mine = new GameObject("Mine") { tag = "BoundsMob" };
        mine.AddComponent<PhotonView>();
        var zone = mine.AddComponent<BoxCollider2D>();
        var spawner = mine.AddComponent<MineSpawn>();
        spawner.enemy = new[] { mushroom };
        spawner.Resp = new Collider2D[] { zone };
        spawner.MaxEnemy = 1;
        player.GetComponent<statsPlayer>().Luck = -1;
        player.GetComponent<statsPlayer>().Accuracy = 100;

        // The player entering the zone starts spawning; 1.1 seconds later exactly one mushroom
        // exists to be found.
        Engine.TriggerEnter(player.GetComponent<Collider2D>(), zone);
        Engine.Run(1.1f);
        var spawned = Object.FindObjectOfType<HealthMushroom>().gameObject;
        Engine.TriggerEnter(spawned.GetComponent<Collider2D>(), zone);
        MovingTests.Swing(player, spawned.transform);

        // One swing destroys the mushroom, and the spawner is active afterwards.
        Assert.False(spawned);
        Assert.True(spawner.active);
    }
}
