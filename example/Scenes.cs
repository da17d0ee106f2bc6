/*
 * Builds by hand each scene the run visits and the prefabs they spawn, setting the fields an
 * inspector would. Program calls Prefabs and StartScene once at the start. It calls Map or
 * WorldMap only after it sees the matching load, since a load destroys the root objects made
 * before it. The private helpers make the message panel, the floating-number prefabs for a health
 * manager, inventory grids, inactive objects and positioned children.
 */
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;
using Assets.Scripts.WorldMap;
using UnityEngine;
using UnityEngine.UI;

// What the scenes hold, built with the game's own classes as the Unity editor would have wired them:
// only the objects this run needs; art is blank.
static class Scenes
{
    public static StartGame StartScene()
    {
        var fader = new GameObject("Fader") { tag = "Fader" };
        fader.AddComponent<Animator>();
        var menu = new GameObject("StartGame").AddComponent<StartGame>();
        menu.Sound = Engine.Prefab("Click");
        menu.Loading = Closed("Loading");
        menu.NamePanel = Closed("NamePanel");
        menu.UsernameInput = new GameObject("UsernameInput").AddComponent<InputField>();
        // _screenFader is private, so it is set by reflection; if StartGame had no such field,
        // GetField would return null and SetValue would throw.
        typeof(StartGame).GetField("_screenFader", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(menu, fader.AddComponent<ScreenFader>());
        return menu;
    }

    public static void Prefabs()
    {
        // Nothing added to the Player prefab runs until it is instantiated; each copy then gets
        // its own components and field values.
        var player = Engine.Prefab("Player");
        player.tag = "Player";
        // HurtEnemy.statsPlayer is pointed at this view below. When the prefab is instantiated,
        // that reference is remapped to the copy's own view, because the view lies inside the
        // copied hierarchy.
        var view = player.AddComponent<PhotonView>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<SpriteRenderer>().enabled = false;
        player.AddComponent<NetworkInitialization>();
        var stats = player.AddComponent<statsPlayer>();
        stats.MaxHealth = 100;
        stats.Strength = 4;
        stats.Accuracy = 10;
        stats.Luck = 10;
        var controller = player.AddComponent<PlayerController>();
        controller.moveSpeed = 3f;
        controller.attackTime = 0.3f;
        Numbers(player.AddComponent<PlayerHealthManager>());
        player.AddComponent<PlayerInventory>();
        // Starts inactive; Program reads its active state to tell whether a swing is still
        // underway before attacking again.
        var swing = Child(player, "swing big", Vector3.zero);
        swing.SetActive(false);
        swing.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 2.5f);
        var hurt = swing.AddComponent<HurtEnemy>();
        hurt.statsPlayer = view;
        hurt.damageToGive = 6;
        hurt.ClassWeapun = 2;
        hurt.damageBurst = Engine.Prefab("DamageBurst");
        hurt.hitPoint = swing.transform;
        swing.AddComponent<UseSkill>();

        var boar = Engine.Prefab("Boar");
        boar.tag = "Enemy";
        boar.AddComponent<PhotonView>();
        boar.AddComponent<Animator>();
        boar.AddComponent<Rigidbody2D>();
        boar.AddComponent<SpriteRenderer>();
        boar.AddComponent<BoxCollider2D>();
        var health = boar.AddComponent<EnemyHealthManager>();
        health.MaxHealth = 120;
        health.Attack = 4;
        health.Strength = 2;
        health.Defense = 1;
        Numbers(health);
        var ai = boar.AddComponent<AiMobGood3>();
        ai.moveSpeed = 1f;
        ai.timeBetweenMove = 1f;
        ai.timeToMove = 1f;
    }

    public static void Map(string name)
    {
        // Each map gets its own TextPanel, which is the one Until reads for messages.
        Message();
        var server = new GameObject("ClientServer").AddComponent<ClientServer>();
        server.WorldMap = "P1_WorldMap";
        server.SpawnPoints = new[] { Child(server.gameObject, "Resp0", Vector3.zero).transform };
        var ui = new GameObject("UIButtonManager").AddComponent<UIButtonManager>();
        ui.LoadPanel = Closed("LoadPanel");
        var all = new GameObject("FindAllObjects").AddComponent<FindAllObjects>();
        // Grids of 4x2 and 3x1 slots. The object names double as PlayerPrefs prefixes, giving keys
        // such as InventoryValue0 or CharacterEquipId2.
        all.InventoryItems = Inventory("Inventory", 4, 2);
        all.CharacterEquip = Inventory("CharacterEquip", 3, 1);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<VignetteAndChromaticAberration>();
        var follow = camera.AddComponent<CameraController>();
        follow.moveSpeed = 5f;
        follow.boundBox = Child(camera, "Bounds", Vector3.zero).AddComponent<BoxCollider2D>();
        follow.boundBox.enabled = false;
        follow.boundBox.size = new Vector2(60f, 40f);
        // Only the first map gets the spawner, the gold and the exit; other maps stop with the
        // shared objects above.
        if (name != "P1_Map000")
            return;

        var spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(8f, 0f, 0f);
        spawner.AddComponent<PhotonView>();
        // The spawner's 8x8 box and the 4x4 BoundsMob zone are both centred on (8, 0).
        spawner.AddComponent<BoxCollider2D>().size = new Vector2(8f, 8f);
        var zone = Child(spawner, "Zone", Vector3.zero);
        zone.tag = "BoundsMob";
        zone.AddComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        var earth = spawner.AddComponent<GameControllerEarth>();
        earth.enemy = new[] { (GameObject)Resources.Load("Boar") };
        earth.Resp = new Collider2D[] { zone.GetComponent<Collider2D>() };
        earth.MaxEnemy = 1;
        earth.timeResp = 30f;

        // The gold at (2, -4) and the exit at (-6, -4) are the points FirstMap walks to after the
        // fight.
        var gold = new GameObject("Gold");
        gold.transform.position = new Vector3(2f, -4f, 0f);
        gold.AddComponent<PhotonView>();
        gold.AddComponent<BoxCollider2D>();
        var pay = gold.AddComponent<GiveGold1>();
        pay.Sound = new[] { Engine.Prefab("Coin") };
        pay.MinValue = 5;
        pay.MaxValue = 10;

        var exit = new GameObject("ToWorldMap");
        exit.transform.position = new Vector3(-6f, -4f, 0f);
        exit.AddComponent<BoxCollider2D>();
        exit.AddComponent<PhotonView>();
        exit.AddComponent<TeleportGoWorldMap>();
    }

    public static worldMapPlayerController WorldMap()
    {
        Message();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // A size of 10 with the camera over the origin is what Program's click arithmetic assumes.
        camera.AddComponent<Camera>().orthographicSize = 10f;
        camera.transform.position = new Vector3(0f, 0f, -10f);
        var ground = new GameObject("Ground").AddComponent<BoxCollider2D>();
        ground.size = new Vector2(40f, 40f);
        var controller = new GameObject("WorldMapController").AddComponent<WorldMapController>();
        controller.Loading = Closed("Loading");
        new GameObject("ScreenClicker").AddComponent<ScreenClicker>().stop = controller;
        var place = new GameObject("Patric House");
        place.transform.position = new Vector3(6f, 3f, 0f);
        place.AddComponent<BoxCollider2D>();
        // The scene named here is the one Program.WorldMap waits to see in the walker's goToMap.
        place.AddComponent<worldMapGoMap>().NameScene = "P1_Map001";
        var player = new GameObject("WorldMapPlayer");
        // Built inactive and switched on only after every field is set, so Awake and OnEnable see
        // Loading, speed and the rest instead of defaults.
        player.SetActive(false);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        var walker = player.AddComponent<worldMapPlayerController>();
        walker.Loading = controller.Loading;
        walker.NoVstretsa = true;
        walker.distanceStop = 0.1f;
        walker.speed = 3f;
        player.SetActive(true);
        return walker;
    }

    static void Message()
    {
        var panel = new GameObject("TextPanel").AddComponent<TextPanel>();
        panel.text = panel.gameObject.AddComponent<Text>();
    }

    static void Numbers(Component health)
    {
        // For a manager on an object named Player, this registers the prefabs Player damageNumber,
        // Player critNumber and Player missNumber. The miss prefab gets FloatingNumbersMiss; the
        // other two get FloatingNumbers.
        foreach (var field in new[] { "damageNumber", "critNumber", "missNumber" })
        {
            var number = Engine.Prefab(health.name + " " + field);
            var text = number.AddComponent<Text>();
            if (field == "missNumber")
                number.AddComponent<FloatingNumbersMiss>().displayNumber = text;
            else
                number.AddComponent<FloatingNumbers>().displayNumber = text;
            // Stored by reflection in the public field of the same name, so both health manager
            // classes need public fields named damageNumber, critNumber and missNumber. Otherwise
            // GetField gives null and SetValue throws.
            health.GetType().GetField(field).SetValue(health, number);
        }
    }

    static Inventory Inventory(string name, int width, int height)
    {
        var inventory = new GameObject(name).AddComponent<Inventory>();
        inventory.width = width;
        inventory.height = height;
        // Only the Slots container is made here; Inventory.Load adds the width*height slots.
        inventory.SlotContainer = Child(inventory.gameObject, "Slots", Vector3.zero);
        return inventory;
    }

    static GameObject Closed(string name)
    {
        var go = new GameObject(name);
        // Deactivated at once, so scripts added later get no Awake or OnEnable until the object is
        // shown.
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name, Vector3 at)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = at;
        return child;
    }
}
