/*
 * Plays one session end to end on the Engine class in place of a running Unity. Main runs the
 * menu, then the first map if the menu loaded it, then the world map, always in that order. Every
 * wait goes through Until. Until advances 60 frames per game second, applies the player's input
 * before each frame, and prints each new damage number, miss and panel message. The static scene
 * field is rewritten by the sceneLoaded handler, and it is how each step sees a load finish.
 */
using System;
using System.Linq;
using Assets.Scripts.WorldMap;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The start: does the engine's part for the game's own classes. It names the PlayerPrefs file, builds
// the start scene, registers the prefabs, builds each scene when it loads, runs frames, reports
// contacts, and plays as a player would: a name and Enter at the menu, a fight, the gold, the world map.
static class Program
{
    /// <summary>
    /// Starts as StartScene because that scene is built by hand rather than loaded; after that,
    /// only the sceneLoaded handler changes it.
    /// </summary>
    static string scene = "StartScene";
    /// <summary>
    /// The last panel text printed, so Until prints each message once rather than every frame.
    /// </summary>
    static string said = "";

    static void Main(string[] args)
    {
        PlayerPrefs.Open(args.Length > 0 ? args[0] : "example.prefs.json");
        SceneManager.sceneLoaded += (loaded, mode) => scene = loaded.name;
        // Must come before Scenes.Map, whose spawner fetches the Boar prefab with Resources.Load.
        Scenes.Prefabs();
        var menu = Scenes.StartScene();
        Frames(0.1f);
        menu.OnePlayerGame();
        if (menu.NamePanel.activeSelf)
        {
            Console.WriteLine("Menu: a new player, the name panel shows; typing Ann and pressing Enter");
            menu.UsernameInput.text = "Ann";
            menu.ButtonEnter();
        }
        else
        {
            Console.WriteLine("Menu: a returning player, " + PlayerPrefs.GetString("playerName"));
        }
        // Waits up to five game seconds for a load. On timeout, scene is still StartScene and the
        // run goes straight to the world map.
        Until(() => scene != "StartScene", 5f);
        Console.WriteLine("Scene: " + scene);
        if (scene == "P1_Map000")
            FirstMap();
        WorldMap();
    }

    static void FirstMap()
    {
        // Built only after the load is seen, because a load destroys the root objects made before
        // it.
        Scenes.Map(scene);
        Frames(0.1f);
        var player = GameObject.FindWithTag("Player");
        Console.WriteLine("Player " + PhotonNetwork.playerName + " appears at " + player.transform.position);
        // Walks toward (5, 0), near the spawner at (8, 0), until a mob with EnemyHealthManager
        // exists.
        Until(() => Object.FindObjectOfType<EnemyHealthManager>() != null, 10f, () => Walk(player, new Vector3(5f, 0f, 0f)));
        var mob = Object.FindObjectOfType<EnemyHealthManager>();
        Console.WriteLine("A " + mob.name.Replace("(Clone)", "") + " appears with " + mob.CurrentHealth + " health");
        // !mob is the destroyed-object test, so the wait ends when the boar is destroyed, not when
        // its health reaches zero.
        Until(() => !mob, 60f, () =>
        {
            // Attacks only within 1.2 units and only while the swing child is inactive, so no
            // attack starts during the previous one's swing.
            if (Walk(player, mob.transform.position) < 1.2f && !player.transform.Find("swing big").gameObject.activeSelf)
                player.GetComponent<PlayerController>().Attack();
        });
        Console.WriteLine("The mob is dead; the player has " + player.GetComponent<PlayerHealthManager>().CurrentHealth + " health");
        var gold = GameObject.Find("Gold").transform.position;
        Until(() => !GameObject.Find("Gold"), 10f, () => Walk(player, gold));
        Console.WriteLine("Gold: " + player.GetComponent<Assets.Scripts.UI.statsPlayer>().Gold);
        var exit = GameObject.Find("ToWorldMap").transform.position;
        Until(() => scene != "P1_Map000", 10f, () => Walk(player, exit));
        Console.WriteLine("Scene: " + scene);
    }

    static void WorldMap()
    {
        var walker = Scenes.WorldMap();
        Frames(0.1f);
        Console.WriteLine("On the world map at " + walker.transform.position);
        if (walker.transform.position != Vector3.zero)
            return;
        var place = GameObject.Find("Patric House").transform.position;
        var camera = Camera.main;
        float halfWidth = camera.orthographicSize * Screen.width / Screen.height;
        // Maps a world point to the screen for a camera at the origin. For a 1920x1080 screen,
        // halfWidth is about 17.78, so the house at (6, 3) lands near (1284, 702).
        Input.mousePosition = new Vector3((place.x / halfWidth + 1f) / 2f * Screen.width, (place.y / camera.orthographicSize + 1f) / 2f * Screen.height, 0f);
        Input.Press("Fire1");
        Console.WriteLine("Click on Patric House");
        Until(() => walker.goToMap == "P1_Map001", 10f);
        Object.FindObjectOfType<WorldMapController>().bottonGo();
        Frames(0.1f);
        Console.WriteLine("Scene: " + scene + "; the world map position " + PlayerPrefs.GetFloat("PositionX") + ", " + PlayerPrefs.GetFloat("PositionY") + " is saved");
    }

    static float Walk(GameObject player, Vector3 to)
    {
        var way = to - player.transform.position;
        // Within 0.3 units the axes are zeroed so the player stops instead of hopping back and
        // forth; the full distance is still returned for FirstMap's range check.
        var step = way.magnitude < 0.3f ? Vector3.zero : way.normalized;
        CnInputManager.SetAxis("Horizontal", step.x);
        CnInputManager.SetAxis("Vertical", step.y);
        return way.magnitude;
    }

    static void Frames(float seconds)
    {
        Until(() => false, seconds);
    }

    static void Until(Func<bool> done, float seconds, Action play = null)
    {
        // Each pass is one 1/60 s frame, so seconds counts game time. done is tested before each
        // frame, so a condition that is already true runs no frames.
        for (float t = 0f; t < seconds && !done(); t += 1f / 60f)
        {
            play?.Invoke();
            Engine.Frame();
            Contacts.Step();
            // The (Shown) suffix marks a number as printed, so later frames skip it.
            foreach (var number in Object.FindObjectsOfType<FloatingNumbers>().Where(n => !n.name.EndsWith("(Shown)")))
            {
                Console.WriteLine("  " + number.name.Replace("(Clone)", "") + ": " + number.damageNumber);
                number.name += "(Shown)";
            }
            foreach (var miss in Object.FindObjectsOfType<FloatingNumbersMiss>().Where(n => !n.name.EndsWith("(Shown)")))
            {
                Console.WriteLine("  " + miss.name.Replace("(Clone)", "") + ": Miss");
                miss.name += "(Shown)";
            }
            var panel = Object.FindObjectOfType<TextPanel>();
            if (panel != null && panel.text.text != said && panel.text.text != "")
            {
                said = panel.text.text;
                Console.WriteLine("Text: " + said);
            }
        }
        // Clears the axes so the player does not keep walking into the next wait.
        CnInputManager.SetAxis("Horizontal", 0f);
        CnInputManager.SetAxis("Vertical", 0f);
    }
}
