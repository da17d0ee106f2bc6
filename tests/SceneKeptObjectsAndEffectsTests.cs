/*
 * Checks objects meant to survive scene loads and two small effects. C# static fields persist
 * between tests in the same process, so the constructor clears the private static playerExists
 * flag on noDelHud and noDelHpManaBar by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneKeptObjectsAndEffectsTests
{
    public SceneKeptObjectsAndEffectsTests()
    {
        Engine.Reset();
        // A fresh run of the game: nothing has been kept yet.
        foreach (var type in new[] { typeof(noDelHud), typeof(noDelHpManaBar) })
            type.GetField("playerExists", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    [Fact]
    public void HudAndBarsOfTheFirstSceneAreKeptAndEachMapsOwnCopiesGo()
    {
        var hud = new GameObject("Hud").AddComponent<noDelHud>();
        var bar = new GameObject("HpManaBar").AddComponent<noDelHpManaBar>();
        // Each load adds the map's own Hud and bar, as a scene would, and only the first pair is
        // expected to remain.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            new GameObject("Hud").AddComponent<noDelHud>();
            new GameObject("HpManaBar").AddComponent<noDelHpManaBar>();
        };
        Engine.Frame();

        SceneManager.LoadScene("P1_Map002");
        // Two frames at 60 per second let the load finish and the duplicates go.
        Engine.Run(2f / 60f);

        Assert.Equal(new[] { hud }, Object.FindObjectsOfType<noDelHud>());
        Assert.Equal(new[] { bar }, Object.FindObjectsOfType<noDelHpManaBar>());
    }

    [Fact]
    public void GraveWearsOneOfItsSpritesAndAnEffectSpinsUntilItsTimerRunsOut()
    {
        var prefab = Engine.Prefab("Grave");
        prefab.AddComponent<SpriteRenderer>();
        var sprites = new[] { new Sprite(), new Sprite() };
        prefab.AddComponent<GraveTitle>().TitleGrave = sprites;
        var grave = Object.Instantiate(prefab);
        var effect = new GameObject("Hit");
        effect.AddComponent<SelfDestruct>().timer = 0.5f;
        effect.AddComponent<test>();

        Engine.Run(0.25f);
        Assert.Contains(grave.GetComponent<SpriteRenderer>().sprite, sprites);
        // After 0.25 s the test component is expected to have turned the effect to 10 degrees
        // about z.
        Assert.Equal(10f, effect.transform.eulerAngles.z, 2);

        Engine.Run(0.2f);
        Assert.True(effect);
        Engine.Run(0.1f);
        // With timer 0.5 the effect still exists at 0.45 s and is gone by 0.55 s.
        Assert.False(effect);
    }
}
