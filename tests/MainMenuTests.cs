/*
 * Covers the main menu: the single- and multi-player buttons, the name panel, scene loads recorded
 * by Scene.Loads, progress kept in PlayerPrefs, and the language-dependent texts. Scene.Set fills
 * the menu's private _screenFader with an Animator-backed fader built here before the first frame.
 * Loads are checked after timed runs, so the tests show both when nothing has loaded yet and when
 * the first load happens.
 */
using System.Collections.Generic;
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    readonly StartGame menu;
    readonly List<string> loads;

    public MainMenuTests()
    {
        Engine.Reset();
        loads = Scene.Loads();
        var fader = new GameObject("Fader");
        fader.AddComponent<Animator>();
        var screenFader = fader.AddComponent<ScreenFader>();
        menu = new GameObject("Menu").AddComponent<StartGame>();
        menu.Sound = new GameObject("Sound");
        menu.Loading = new GameObject("Loading");
        menu.Loading.SetActive(false);
        menu.NamePanel = new GameObject("NamePanel");
        menu.NamePanel.SetActive(false);
        menu.UsernameInput = new GameObject("Username").AddComponent<InputField>();
        Scene.Set(menu, "_screenFader", screenFader);
        Engine.Frame();
    }

    [Fact]
    public void NewPlayerTypesANameAndEntersTheFirstMap()
    {
        // Single player opens the name panel, sets OnlineOrOfline to true and loads nothing until
        // a name is entered.
        menu.OnePlayerGame();
        Assert.True(menu.NamePanel.activeSelf);
        Assert.True(StartGame.OnlineOrOfline);
        Assert.Empty(loads);

        menu.UsernameInput.text = "Ann";
        menu.ButtonEnter();
        // After "Ann" is entered nothing has loaded at 1 second, but P1_Map000 has by 1.3 seconds;
        // the name is both saved and used as the Photon name.
        Engine.Run(1f);
        Assert.Empty(loads);
        Engine.Run(0.3f);

        Assert.Equal(new[] { "P1_Map000" }, loads);
        Assert.Equal("Ann", PlayerPrefs.GetString("playerName"));
        Assert.Equal("Ann", PhotonNetwork.playerName);
    }

    [Fact]
    public void ReturningPlayerGoesToTheWorldMapAndResetStartsOver()
    {
        // With a saved position and name, multiplayer skips the name panel, sets OnlineOrOfline to
        // false, loads the world map and sets its position to (9.54, 19.24, 0).
        PlayerPrefs.SetFloat("PositionX", 3f);
        PlayerPrefs.SetString("playerName", "Ann");
        menu.MultuplayerGame();
        Engine.Run(1.3f);

        Assert.False(menu.NamePanel.activeSelf);
        Assert.False(StartGame.OnlineOrOfline);
        Assert.Equal(new[] { "P1_WorldMap" }, loads);
        Assert.Equal(new Vector3(9.54f, 19.24f, 0f), UIButtonManager.WorldMapPosition);

        // ResetProgress on a fresh menu makes StartScene the second load and clears the saved
        // position and name.
        new GameObject("Menu").AddComponent<StartGame>().ResetProgress();
        Engine.Frame();
        Assert.Equal("StartScene", loads[1]);
        Assert.Equal(0f, PlayerPrefs.GetFloat("PositionX"));
        Assert.Equal("", PlayerPrefs.GetString("playerName"));
    }

    [Fact]
    public void NameTagAndTextsFollowTheSavedNameAndTheLanguage()
    {
        PlayerPrefs.SetString("playerName", "Ann");
        // A Russian system language picks TextRus, and setting _player to true prefixes the saved
        // name, giving "Ann: Привет".
        Application.systemLanguage = SystemLanguage.Russian;
        var player = new GameObject("Player");
        player.AddComponent<PhotonView>();
        var tag = new GameObject("Nick");
        tag.transform.SetParent(player.transform);
        tag.SetActive(false);
        var nick = tag.AddComponent<NickUI>();
        nick.tm = tag.AddComponent<Text>();
        tag.SetActive(true);
        var line = new GameObject("Line");
        line.AddComponent<Text>();
        var translate = line.AddComponent<TranslateOneString>();
        translate.TextRus = "Привет";
        translate.TextEng = "Hello";
        Scene.Set(translate, "_player", true);
        Engine.Frame();

        Assert.Equal("Ann", nick.tm.text);
        Assert.Equal("Ann: Привет", line.GetComponent<Text>().text);
    }
}
