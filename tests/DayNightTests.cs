/*
 * Checks the day and night cycle and night zones. The clock test runs a WaveControllerClock for
 * about 104 s: its arrow turns, at night the music switches, the camera's vignette darkens and the
 * clock is tinted, a wave of bats spawns and targets the Player-tagged object, and day clears both
 * the dark and the bats. Once another player is master, night still darkens but no wave spawns
 * here.
 */
using Assets.Scripts.AllMaps;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayNightTests
{
    readonly VignetteAndChromaticAberration vignette;
    readonly GameObject camera;
    readonly GameObject player;

    public DayNightTests()
    {
        Engine.Reset();
        camera = new GameObject("Camera");
        vignette = camera.AddComponent<VignetteAndChromaticAberration>();
        player = new GameObject("Player");
        player.tag = "Player";
    }

    /// <summary>
    /// A sound level holding one clip; in the clock test soundLevel index 0 is day and 1 is night.
    /// </summary>
    static MusicManager.SoundLevel Pool(string clip)
    {
        return new MusicManager.SoundLevel { MusicManager = new[] { new AudioClip { name = clip } } };
    }

    [Fact]
    public void TheClockTurnsNightDarkensSendsAWaveAndDayClearsIt()
    {
        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        var audio = music.AddComponent<MusicManager>();
        audio.soundLevel = new[] { Pool("Day"), Pool("Night") };
        var mob = Engine.Prefab("Bat");
        mob.AddComponent<PhotonView>();
        mob.AddComponent<Animator>();
        mob.AddComponent<Rigidbody2D>();
        mob.AddComponent<SpriteRenderer>();
        mob.AddComponent<EnemyHealthManager>();
        // Speed 0 keeps the bats where they spawn.
        mob.AddComponent<AiMobEvil2>().speed = 0f;
        var clock = new GameObject("Clock");
        clock.AddComponent<PhotonView>();
        var waves = clock.AddComponent<WaveControllerClock>();
        waves.Clock = clock;
        clock.AddComponent<Image>();
        waves.arrow = new GameObject("Arrow");
        waves.endPos = new Vector3(0f, 0f, -100f);
        waves.Enemy = new[] { mob.transform, mob.transform, mob.transform };
        // The first wave's counts 2, 1 and 0 over the three Enemy slots add up to the 3 bats
        // expected once the first night falls.
        waves.MobsW = new[] { new WaweMobs { mobs = new[] { 2, 1, 0 } }, new WaweMobs { mobs = new[] { 1, 0, 0 } } };
        waves.Resp = new[] { new GameObject("Resp").transform };
        waves.Resp[0].position = new Vector3(4f, 0f);
        Engine.Run(6.5f, 0.1f);
        // eulerAngles reports z in 0 to 360, so an arrow turned to 350 degrees gives 350 − 360 =
        // −10, checked to 3 decimal places.
        Assert.Equal(-10f, waves.arrow.transform.rotation.eulerAngles.z - 360f, 3);

        // At 34.5 s in, night is expected; a second later, its wave.
        Engine.Run(28f, 0.1f);
        Assert.Equal("Night", audio.audio.clip.name);
        Assert.Equal(0.85f, vignette.intensity);
        Assert.Equal(new Color(0.853f, 0.564f, 0.69f, 0.547f), clock.GetComponent<Image>().color);
        Engine.Run(1f, 0.1f);
        var bats = Object.FindObjectsOfType<AiMobEvil2>();
        Assert.Equal(3, bats.Length);
        Assert.All(bats, b => Assert.Equal(player.transform, b.player));

        // Only one bat is destroyed by hand, yet by day all three are expected gone.
        PhotonNetwork.Destroy(bats[0].gameObject);
        Engine.Run(33f, 0.1f);
        Assert.Equal("Day", audio.audio.clip.name);
        Assert.Equal(0f, vignette.intensity);
        Assert.Empty(Object.FindObjectsOfType<AiMobEvil2>());

        // A client that is not the master sends no wave of its own.
        PhotonNetwork.SetMasterClient(new PhotonPlayer(2, false));
        Engine.Run(36f, 0.1f);
        Assert.Equal(0.85f, vignette.intensity);
        Assert.Empty(Object.FindObjectsOfType<AiMobEvil2>());
    }

    [Fact]
    public void WalkingIntoANightZoneDarkensAndADayZoneClears()
    {
        var dark = new GameObject("Cave").AddComponent<Night>();
        var light = new GameObject("Exit").AddComponent<Night>();
        light.trueFalse = true;
        // The vignette sits on the camera object handed to the PlayerController as Camera.
        player.AddComponent<PlayerController>().Camera = camera;
        var body = player.AddComponent<BoxCollider2D>();

        // Entering a Night zone left at its default darkens to 0.85; entering one with trueFalse
        // set clears to 0.
        Engine.TriggerEnter(dark.gameObject.AddComponent<BoxCollider2D>(), body);
        Assert.Equal(0.85f, vignette.intensity);
        Engine.TriggerEnter(light.gameObject.AddComponent<BoxCollider2D>(), body);
        Assert.Equal(0f, vignette.intensity);
    }
}
