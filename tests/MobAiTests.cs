/*
 * Pits each mob AI type against a player at the origin with Defense 3 and 100 health, inside a 4
 * by 4 BoundsMob zone. HitMob wakes a mob by putting it in the zone and swinging at it; timed runs
 * then check the mob's strikes, chases, misses and walk home. A normal strike costs Attack plus
 * Strength less Defense: 10 + 5 - 3 = 12, so health falls from 100 to 88. WaveMob covers mobs
 * spawned without a zone, and Scene.Errors gathers any errors logged while they run.
 */
using Assets.Scripts.UI;
using UnityEngine;
using Xunit;

public class MobAiTests
{
    readonly GameObject player;
    readonly PlayerHealthManager health;
    readonly GameObject zone;

    public MobAiTests()
    {
        Engine.Reset();
        player = MovingTests.Player(Vector3.zero);
        var stats = player.GetComponent<statsPlayer>();
        stats.Defense = 3;
        stats.Luck = -1;
        stats.Accuracy = 100;
        health = player.GetComponent<PlayerHealthManager>();
        zone = new GameObject("Zone") { tag = "BoundsMob" };
        zone.AddComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        Engine.Frame();
    }

    // A mob at x with Attack 10 + Strength 5, hit by the player's swing (which never misses); by
    // default the mob never crits and always hits.
    EnemyHealthManager HitMob<TAi>(float x, int luck = -1, int accuracy = 50) where TAi : Component
    {
        var go = new GameObject("Mob");
        // The mob stays inactive until its stats are set, so it wakes with 1000 health and these
        // numbers.
        go.SetActive(false);
        go.transform.position = new Vector3(x, 0f, 0f);
        var mob = FightingTests.Mob<TAi>(go);
        mob.MaxHealth = 1000;
        mob.Attack = 10;
        mob.Strength = 5;
        mob.Luck = luck;
        mob.Accuracy = accuracy;
        go.SetActive(true);
        Engine.Frame();
        Engine.TriggerEnter(go.GetComponent<Collider2D>(), zone.GetComponent<Collider2D>());
        MovingTests.Swing(player, mob);
        return mob;
    }

    [Fact]
    public void AHitMobStrikesThePlayerAndGivesUpWhenHeRunsOff()
    {
        var mob = HitMob<AiMobGood3>(1f);
        Engine.Run(3.1f);

        // Within 3.1 seconds exactly one strike lands for 12 and is shown as damageNumber 12.
        Assert.Equal(100 - (15 - 3), health.CurrentHealth);
        Assert.Contains("damageNumber 12", FightingTests.Shown());

        // With the player moved to x 30, ten more seconds bring no damage and the AI clears its
        // player target.
        player.transform.position = new Vector3(30f, 0f, 0f);
        Engine.Run(10f);

        Assert.Equal(88, health.CurrentHealth);
        Assert.Null(mob.GetComponent<AiMobGood3>().player);
    }

    [Fact]
    public void APlayerWhoStepsAwayDuringTheSwingIsNotHit()
    {
        var mob = HitMob<AiMobEvil1>(1f);
        Engine.Run(1.5f);
        // The player steps to x -3 1.5 seconds into the fight; no hit lands and the mob ends left
        // of its start at x 1.
        player.transform.position = new Vector3(-3f, 0f, 0f);
        Engine.Run(1f);

        Assert.Equal(100, health.CurrentHealth);
        Assert.True(mob.transform.position.x < 1f);
    }

    [Fact]
    public void AMobThatNeverComesBackChasesStrikesAndWalksHome()
    {
        var mob = HitMob<AINoRessurection>(3f);
        // From x 3 the mob chases to between 1.4 and 1.5 within a second, then lands one 12-point
        // strike.
        Engine.Run(1f);
        Assert.InRange(mob.transform.position.x, 1.4f, 1.5f);

        Engine.Run(2.2f);
        Assert.Equal(88, health.CurrentHealth);

        // Once the player is at x -20, the mob walks back so that its x truncates to 3, without
        // striking again.
        player.transform.position = new Vector3(-20f, 0f, 0f);
        Engine.Run(3f);

        Assert.Equal(3, (int)mob.transform.position.x);
        Assert.Equal(88, health.CurrentHealth);
    }

    [Fact]
    public void AKillingBlowBringsThePlayerBackAtFullHealth()
    {
        // Luck 100 and damageToGive 150 produce a crit of 150; the killing blow leaves health back
        // at 100.
        var mob = HitMob<AiMobGood3>(1f, luck: 100);
        mob.GetComponent<AiMobGood3>().damageToGive = 150;
        Engine.Run(3.1f);

        Assert.Contains("critNumber 150", FightingTests.Shown());
        Assert.Equal(100, health.CurrentHealth);
    }

    [Fact]
    public void AMissLeavesThePlayerWhole()
    {
        // Accuracy -200 makes the strike miss, shown as missNumber Miss, and health stays 100.
        HitMob<AiMobGood3>(1f, accuracy: -200);
        Engine.Run(3.1f);

        Assert.Contains("missNumber Miss", FightingTests.Shown());
        Assert.Equal(100, health.CurrentHealth);
    }

    // A night wave's mob: no walk zone, its target set by the spawner, its wander velocity (0, 3)
    // left on the body. It chases the far player without drifting, and its death is quiet.
    void WaveMob<TAi>() where TAi : Component
    {
        var go = new GameObject("Mob");
        go.SetActive(false);
        var mob = FightingTests.Mob<TAi>(go);
        var ai = go.GetComponent<TAi>();
        Scene.Set(ai, "player", player.transform);
        if (ai is AiStartMob start)
            start.AttackRadius = new GameObject("AttackRadius").AddComponent<BoxCollider2D>().gameObject;
        go.SetActive(true);
        Engine.Frame();
        go.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 3f);
        Engine.Run(1f);

        // After a second the mob has moved about 1.5 toward x 30 while y stays under 0.06, so the
        // upward velocity did not carry it.
        Assert.InRange(go.transform.position.x, 1.5f, 1.55f);
        Assert.InRange(go.transform.position.y, 0f, 0.06f);
        // Damage equal to MaxHealth kills the mob, and one frame later its object is gone.
        mob.TakeDamage(mob.MaxHealth);
        Engine.Frame();
        Assert.False(go);
    }

    [Fact]
    public void AMobWithNoWalkZoneChasesAFarPlayerWithoutDriftingAndDiesWithoutAnError()
    {
        player.transform.position = new Vector3(30f, 0f, 0f);

        // Scene.Errors returns an empty string only if none of the five wave mobs logged an error.
        Assert.Equal("", Scene.Errors(() =>
        {
            WaveMob<AiMobEvil1>();
            WaveMob<AiMobEvil2>();
            WaveMob<AiMobGood3>();
            WaveMob<AiMobGood4>();
            WaveMob<AiStartMob>();
        }));
    }

    [Fact]
    public void AStartMobPutsItsAttackAwayWhenThePlayerStepsBack()
    {
        var go = new GameObject("Mob");
        go.transform.position = new Vector3(1f, 0f, 0f);
        var anim = go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        var ai = go.AddComponent<AiStartMob>();
        ai.AttackRadius = new GameObject("AttackRadius");
        var radius = ai.AttackRadius.AddComponent<BoxCollider2D>();
        radius.enabled = false;
        ai.player = player.transform;
        // At distance 1 from the player the first frame enables the attack radius.
        Engine.Frame();
        Assert.True(radius.enabled);

        player.transform.position = new Vector3(-3f, 0f, 0f);
        // At distance 4 the radius is disabled and the Attack bool is cleared.
        Engine.Frame();

        Assert.False(radius.enabled);
        Assert.False(anim.GetBool("Attack"));
    }
}
