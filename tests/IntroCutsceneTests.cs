/*
 * Drives the intro cutscene: a music manager with a field pool and a cutscene pool, a camera
 * vignette, a start panel, hidden loading, skip and attack objects, a player bound for the gate,
 * and four turrets at x 5. Scene.Loads records every scene load so the tests can check which map
 * opens and when. A mouse release starts the sequence; the first test follows it through time, the
 * second cuts it short with the skip button.
 */
using System.Collections.Generic;
using Assets.Scripts.AllMaps;
using UnityEngine;
using Xunit;

public class IntroCutsceneTests
{
    readonly StartZastavka intro;
    readonly List<string> loads;
    readonly VignetteAndChromaticAberration vignette;

    public IntroCutsceneTests()
    {
        Engine.Reset();
        loads = Scene.Loads();
        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        var manager = music.AddComponent<MusicManager>();
        manager.soundLevel = new[] { Pool("Field"), Pool("Cutscene") };
        vignette = new GameObject("Camera").AddComponent<VignetteAndChromaticAberration>();
        intro = new GameObject("Intro").AddComponent<StartZastavka>();
        intro.MusicManager = manager;
        intro.SoundOpen = Engine.Prefab("SoundOpen");
        intro.SoundAttack = Engine.Prefab("SoundAttack");
        intro.Map = new GameObject("Map").transform;
        intro.Loading = Hidden("Loading");
        intro.StartPanel = new GameObject("StartPanel");
        intro.ButtonSkip = Hidden("Skip");
        intro.Player = new GameObject("Player");
        intro.Player.tag = "Player";
        intro.AnimPlayer = intro.Player.AddComponent<Animator>();
        intro.Attack = Hidden("Attack");
        intro.Pos = new[] { new GameObject("Gate").transform, new GameObject("Door").transform };
        // The gate is at (3, 0) and the door at (3, 3); the player heads for the gate and counts
        // as there within 0.1.
        intro.Pos[0].position = new Vector3(3f, 0f);
        intro.Pos[1].position = new Vector3(3f, 3f);
        intro.playerPos = intro.Pos[0];
        intro.distanceStop = 0.1f;
        intro.Turrent = new MonsterTurrent[4];
        for (int i = 0; i < 4; i++)
        {
            var turret = new GameObject("Turret");
            // The four turrets stand in a column at y 0 to 3.
            turret.transform.position = new Vector3(5f, i);
            turret.AddComponent<Animator>();
            intro.Turrent[i] = turret.AddComponent<MonsterTurrent>();
        }
        Engine.Frame();
    }

    /// <summary>
    /// A sound level holding one named clip, so the clip the manager plays can be recognised by
    /// name.
    /// </summary>
    static MusicManager.SoundLevel Pool(string clip)
    {
        return new MusicManager.SoundLevel { MusicManager = new[] { new AudioClip { name = clip } } };
    }

    static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void AClickPlaysTheCutsceneThenTheFirstMapLoads()
    {
        Input.Release(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Assert.False(intro.Turrent[0].awake);
        Assert.False(intro.StartPanel.activeSelf);
        Assert.True(intro.ButtonSkip.activeSelf);
        // Half a second after the click the start panel is hidden, skip is shown, the cutscene
        // clip plays and the turrets still sleep.
        Assert.Equal("Cutscene", intro.MusicManager.audio.clip.name);

        // By 5 seconds the player is within 0.1 of the gate and every turret is awake, while the
        // attack stays hidden.
        Engine.Run(4.5f);
        Assert.True(Vector3.Distance(intro.Pos[0].position, intro.Player.transform.position) < 0.1f);
        Assert.All(intro.Turrent, t => Assert.True(t.awake));
        Assert.False(intro.Attack.activeSelf);

        // By 11 seconds the attack shows, the player is hidden and the map has moved left of x
        // -10, but nothing has loaded yet.
        Engine.Run(6f);
        Assert.True(intro.Attack.activeSelf);
        Assert.False(intro.Player.activeSelf);
        Assert.True(intro.Map.position.x < -10f);
        Assert.Empty(loads);

        // By 14 seconds the vignette is at full intensity 1 and P1_Map00 has loaded once.
        Engine.Run(3f);
        Assert.Equal(1f, vignette.intensity);
        Assert.Equal(new[] { "P1_Map00" }, loads);
    }

    [Fact]
    public void SkipLoadsTheFirstMapAtOnce()
    {
        Input.Release(KeyCode.Mouse0);
        Engine.Frame();
        // Skip shows the loading object at once, and the map load appears one frame later.
        intro.buttonSkip();
        Assert.True(intro.Loading.activeSelf);
        Engine.Frame();
        Assert.Equal(new[] { "P1_Map00" }, loads);
    }
}
