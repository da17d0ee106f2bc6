/*
 * Checks melee combat against mobs. The constructor builds a player through MovingTests.Player and
 * a text panel; Mob gives a GameObject the components a mob carries, including three
 * floating-number prefabs set on its EnemyHealthManager, and Shown lists the numbers now floating
 * as name and text. Each test sets the player's Luck and Accuracy, swings through
 * MovingTests.Swing, and checks the health left, the numbers shown, spawner refills or boss side
 * effects.
 */
using System.Linq;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightingTests
{
    readonly GameObject player;
    readonly statsPlayer stats;

    public FightingTests()
    {
        Engine.Reset();
        Scene.TextPanel();
        player = MovingTests.Player(Vector3.zero);
        stats = player.GetComponent<statsPlayer>();
        Engine.Frame();
    }

    // The floating numbers a health manager shows: the damage, the crit and the "Miss".
    internal static void Numbers(Component health)
    {
        foreach (var field in new[] { "damageNumber", "critNumber", "missNumber" })
        {
            // Each prefab is named after the field it fills, which is how Shown tells a crit from
            // a plain hit.
            var prefab = Engine.Prefab(field);
            var text = prefab.AddComponent<Text>();
            // missNumber uses FloatingNumbersMiss and the other two FloatingNumbers; Shown reads
            // both kinds.
            if (field == "missNumber")
                prefab.AddComponent<FloatingNumbersMiss>().displayNumber = text;
            else
                prefab.AddComponent<FloatingNumbers>().displayNumber = text;
            Scene.Set(health, field, prefab);
        }
    }

    // What floats up in the scene now, e.g. "critNumber 15" or "missNumber Miss".
    internal static string[] Shown()
    {
        // Clones carry a "(Clone)" suffix, removed so the result reads as in "damageNumber 13".
        return Object.FindObjectsOfType<FloatingNumbers>().Select(n => n.name + " " + n.displayNumber.text)
            .Concat(Object.FindObjectsOfType<FloatingNumbersMiss>().Select(n => n.name + " " + n.displayNumber.text))
            .Select(s => s.Replace("(Clone)", "")).ToArray();
    }

    // A mob as its prefab holds it; go is a prefab or an inactive scene object.
    internal static EnemyHealthManager Mob<TAi>(GameObject go) where TAi : Component
    {
        go.tag = "Enemy";
        go.AddComponent<PhotonView>();
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        var health = go.AddComponent<EnemyHealthManager>();
        // 20 is the full health a fresh spawn is expected to have.
        health.MaxHealth = 20;
        Numbers(health);
        go.AddComponent<TAi>();
        return health;
    }

    EnemyHealthManager SceneMob()
    {
        var go = new GameObject("Mob");
        // Kept inactive while its parts are added and it is placed at (1, 0, 0), then activated
        // with all of them present.
        go.SetActive(false);
        go.transform.position = new Vector3(1f, 0f, 0f);
        var mob = Mob<AiMobGood3>(go);
        mob.Defense = 2;
        go.SetActive(true);
        return mob;
    }

    [Fact]
    public void CritsKillASpawnedMobAndItsSpawnerMakesAnother()
    {
        var mobPrefab = Engine.Prefab("Mob");
        Mob<AiMobGood3>(mobPrefab);
        var spawner = new GameObject("Spawner");
        spawner.AddComponent<PhotonView>();
        var area = spawner.AddComponent<BoxCollider2D>();
        // The BoundsMob zone is a child of the spawner and its Resp area; MaxEnemy 1 lets one mob
        // live at a time.
        var zone = new GameObject("Zone") { tag = "BoundsMob" }.AddComponent<BoxCollider2D>();
        zone.transform.SetParent(spawner.transform);
        var earth = spawner.AddComponent<GameControllerEarth>();
        earth.enemy = new[] { mobPrefab };
        earth.Resp = new Collider2D[] { zone };
        earth.MaxEnemy = 1;
        // Luck 100 makes every swing in this test a crit.
        stats.Luck = 100;

        // The player stepping into the spawner's area starts it; a mob is expected within 2.1 s,
        // and is then put inside its zone.
        Engine.TriggerEnter(player.GetComponent<Collider2D>(), area);
        Engine.Run(2.1f);
        var mob = Object.FindObjectOfType<EnemyHealthManager>();
        Engine.TriggerEnter(mob.GetComponent<Collider2D>(), zone);

        // A crit of 15 against the spawned mob, whose Defense is left unset, takes 20 to 5; the
        // second crit kills it, and a destroyed object compares as false.
        MovingTests.Swing(player, mob);
        Assert.Equal(5, mob.CurrentHealth);
        Assert.Equal(new[] { "critNumber 15" }, Shown());

        MovingTests.Swing(player, mob);
        Assert.False(mob);

        // Within 1.1 s the spawner is expected to replace it with a fresh mob at 20.
        Engine.Run(1.1f);
        var next = Object.FindObjectOfType<EnemyHealthManager>();
        Assert.True(next);
        Assert.Equal(20, next.CurrentHealth);
    }

    [Fact]
    public void AHitTakesOffTheMobsDefense()
    {
        var mob = SceneMob();
        // Luck −1 rules out a crit and Accuracy 100 a miss.
        stats.Luck = -1;
        stats.Accuracy = 100;

        MovingTests.Swing(player, mob);

        // 13 = 10 + 5 − 2, the 2 being the Defense SceneMob sets, so 20 − 13 leaves 7.
        Assert.Equal(20 - (10 + 5 - 2), mob.CurrentHealth);
        Assert.Equal(new[] { "damageNumber 13" }, Shown());
    }

    [Fact]
    public void AnotherPlayersSwingSeenHereSendsNothing()
    {
        var mob = SceneMob();
        stats.Luck = 100;
        // With the player's view handed to player 2, the swing is another client's: no damage, no
        // numbers, and Swordsmanship stays 0.
        player.GetComponent<PhotonView>().TransferOwnership(new PhotonPlayer(2, false));

        MovingTests.Swing(player, mob);

        Assert.Equal(20, mob.CurrentHealth);
        Assert.Empty(Shown());
        Assert.Equal(0f, stats.Swordsmanship);
    }

    [Fact]
    public void AMissLeavesTheMobWhole()
    {
        var mob = SceneMob();
        stats.Luck = -1;
        // Accuracy −200 with no crit is expected to miss: health stays 20 and only "Miss" floats.
        stats.Accuracy = -200;

        MovingTests.Swing(player, mob);

        Assert.Equal(20, mob.CurrentHealth);
        Assert.Equal(new[] { "missNumber Miss" }, Shown());
    }

    [Fact]
    public void TheBossesDeathClearsItsBlocker()
    {
        // An active EventItem-tagged object that the boss's death is expected to deactivate.
        var blocker = new GameObject("Forest") { tag = "EventItem" };
        var go = new GameObject("Boss");
        go.SetActive(false);
        var boss = Mob<AiMobGood3>(go);
        // At MaxHealth 10 and no Defense set, one crit of 15, as in the spawner test, is enough to
        // kill the boss.
        boss.MaxHealth = 10;
        go.AddComponent<BossSnakeDel>();
        go.SetActive(true);
        stats.Luck = 100;

        MovingTests.Swing(player, boss);

        Assert.False(blocker.activeSelf);
        Assert.False(boss);
    }
}
