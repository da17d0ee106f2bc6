/*
 * Covers the space part of the game: ship movement and shooting, zone-triggered spawning of
 * enemies and stations, docking and landing, networked laser copies and ship health. Add gives
 * every object a tag, a box collider and an AudioSource before the component under test, and Zone
 * writes a BigMapSpaceTrigger's private fields through Scene.Set: its controller, enemy indices,
 * structures and their positions. Input is driven through CnInputManager axes, with Mouse X and
 * Mouse Y read to aim, and time moves on through Engine.Run.
 */
using Assets.Scripts.UI;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaceTests
{
    public SpaceTests()
    {
        Engine.Reset();
    }

    static T Add<T>(GameObject go, string tag = "Untagged") where T : Component
    {
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    static Collider2D Zone(GameController controller, int[] enemies, Transform[] structures, Vector3[] positions)
    {
        var zone = Add<BigMapSpaceTrigger>(new GameObject("Zone"));
        Scene.Set(zone, "_gameController", controller);
        Scene.Set(zone, "_enemyList", enemies);
        Scene.Set(zone, "_structure", structures);
        Scene.Set(zone, "_structPosition", positions);
        return zone.GetComponent<Collider2D>();
    }

    [Fact]
    public void ShipShootsTheEnemyAZoneSpawnsAndItDropsLoot()
    {
        var enemy = Add<EnemyScript>(Engine.Prefab("Enemy"));
        (enemy.health, enemy.Loot) = (1, new[] { Engine.Prefab("Loot") });
        var faces = enemy.gameObject.AddComponent<FacesPlayer>();
        (faces.distanceNatsaloAtack, faces.rotSpeed) = (100, 360f);
        var laser = Add<LaserScript>(Engine.Prefab("Laser"), "Laser");
        laser.damage = 1;
        laser.gameObject.AddComponent<MoveForward>().maxSpeed = 50f;
        var ship = Add<PlayerSpaceController>(new GameObject("Ship"), "Player");
        ship.gameObject.AddComponent<Rigidbody2D>();
        var animator = ship.gameObject.AddComponent<Animator>();
        ship.laser = laser.gameObject;
        var controller = Add<GameController>(new GameObject("GameController"), "GameController");
        controller.enemy = new[] { enemy.transform };
        // The enemy list { 0 } picks index 0 of controller.enemy, the one enemy prefab.
        var zone = Zone(controller, new[] { 0 }, new Transform[0], new Vector3[0]);
        Engine.Frame();

        CnInputManager.SetAxis("Horizontal", 1f);
        Engine.Run(1f);
        // One second at full horizontal input is expected to move the ship 1.2 units.
        Assert.Equal(1.2f, ship.transform.position.x, 2);
        Assert.True(animator.GetBool("Move"));
        CnInputManager.SetAxis("Horizontal", 0f);
        Engine.TriggerEnter(zone, ship.GetComponent<Collider2D>());
        Engine.Run(1f);
        var foe = Object.FindObjectOfType<EnemyScript>();
        var aim = ship.transform.position - foe.transform.position;
        // The zone's enemy is expected to appear 49.9 to 59.1 units from the ship, and the map's
        // enemy count is 1.
        Assert.InRange(aim.magnitude, 49.9f, 59.1f);
        Assert.Equal(1, controller.EnemyToMap);

        // For one frame the aim points from the ship to the enemy, which fires the shot that is
        // found next.
        CnInputManager.SetAxis("Mouse X", -aim.normalized.x);
        CnInputManager.SetAxis("Mouse Y", -aim.normalized.y);
        Engine.Frame();
        CnInputManager.SetAxis("Mouse X", 0f);
        CnInputManager.SetAxis("Mouse Y", 0f);
        var shot = Object.FindObjectOfType<LaserScript>();
        // At maxSpeed 50 the laser covers the distance less half a unit in this many seconds,
        // ending within one unit of the enemy.
        Engine.Run((aim.magnitude - 0.5f) / 50f);
        Assert.InRange(Vector3.Distance(shot.transform.position, foe.transform.position), 0f, 1f);
        Assert.Equal(0f, Vector3.Distance(foe.transform.up, aim.normalized), 1);

        Engine.CollisionEnter(shot.GetComponent<Collider2D>(), foe.GetComponent<Collider2D>());
        Engine.CollisionEnter(ship.GetComponent<Collider2D>(), foe.GetComponent<Collider2D>());
        Engine.Frame();
        // After the frame the enemy and the shot are both destroyed, the map's count is back to 0
        // and the loot lies where the enemy was.
        Assert.False(foe || shot);
        Assert.Equal(0, controller.EnemyToMap);
        Assert.Equal(foe.transform.position, GameObject.Find("Loot(Clone)").transform.position);

        // Aiming straight up fires one laser pointing along world up, and it is the only laser
        // left.
        CnInputManager.SetAxis("Mouse Y", 1f);
        Engine.Frame();
        var up = Assert.Single(Object.FindObjectsOfType<LaserScript>());
        Assert.Equal(0f, Vector3.Distance(up.transform.up, Vector3.up), 2);
    }

    [Fact]
    public void ZoneWithNoListPlacesAStationWhereTheShipDocksAndLands()
    {
        // loads is compared later with the scene names loaded after this point.
        var loads = Scene.Loads();
        var station = Add<Station1>(Engine.Prefab("Station"));
        (station.levelToLoad2, station.xMap, station.yMap) = (new[] { "Planet_Earth" }, 12f, 34f);
        var ui = Add<SpaceUI>(new GameObject("SpaceUI"));
        ui.Button1 = new GameObject("Dock");
        ui.Button1.SetActive(false);
        var down = Add<ButtonDown>(new GameObject("ButtonDown"), "Down");
        down.gameObject.AddComponent<Image>();
        down.DownPlanet = new Vector3(3f, 4f, 0f);
        new GameObject("Fader") { tag = "Fader" }.AddComponent<Animator>().gameObject.AddComponent<ScreenFader>();
        var controller = Add<GameController>(new GameObject("GameController"));
        controller.timeBeforeSpawning = 60f;
        // With an empty enemy list the zone places the station at (20, 0, 0) and still sets
        // MaxEnemy to a value from 1 to 19.
        var zone = Zone(controller, new int[0], new[] { station.transform }, new[] { new Vector3(20f, 0f, 0f) });
        var ship = Add<Rigidbody2D>(new GameObject("Ship"), "Player").GetComponent<Collider2D>();
        Engine.Frame();

        Engine.TriggerEnter(zone, ship);
        Assert.InRange(controller.MaxEnemy, 1, 19);
        var placed = Object.FindObjectOfType<Station1>();
        Assert.Equal(new Vector3(20f, 0f, 0f), placed.transform.position);
        // The ship entering the placed station's trigger shows the dock button.
        Engine.TriggerEnter(placed.GetComponent<Collider2D>(), ship);
        Assert.True(ui.Button1.activeSelf);

        // Teleport is expected to load the station's scene, save xMap and yMap as PositionX and
        // PositionY, and pass DownPlanet to UIButtonManager.WorldMapPosition.
        down.Teleport();
        Engine.Frame();
        Assert.Equal(new[] { "Planet_Earth" }, loads);
        Assert.Equal((12f, 34f), (PlayerPrefs.GetFloat("PositionX"), PlayerPrefs.GetFloat("PositionY")));
        Assert.Equal(new Vector3(3f, 4f, 0f), UIButtonManager.WorldMapPosition);
    }

    [Fact]
    public void ALaserCopyHoldsItsStartThenFliesWhereItsOwnerSends()
    {
        var prefab = Engine.Prefab("LaserSpace");
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<NetworkLaserSpace>();
        var start = new Vector3(4f, 2f, 0f);
        // Both lasers come from the prefab set up just above, at the same start.
        var laser = PhotonNetwork.Instantiate("LaserSpace", start, Quaternion.identity, 0);
        var copy = PhotonNetwork.Instantiate("LaserSpace", start, Quaternion.identity, 0);
        // The copy is handed to player 2, so it holds its start until state arrives from the
        // owner.
        copy.GetComponent<PhotonView>().TransferOwnership(new PhotonPlayer(2, false));
        Engine.Run(0.5f);
        Assert.Equal(start, copy.transform.position);

        PhotonNetwork.SendSerialize(laser.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
        var sent = laser.transform.position;
        Engine.Run(0.2f);
        // The owner's laser has gone from y 2 to 4.5 by the send, and the copy takes that position
        // and keeps it for the next 0.2 s.
        Assert.Equal(4.5f, sent.y, 3);
        Assert.Equal(sent, copy.transform.position);
    }

    [Fact]
    public void ShipBroughtDownByMeteorAndLaserComesBackAtTheStart()
    {
        var canvas = new GameObject("HPMANA");
        new GameObject("Mana").transform.SetParent(canvas.transform);
        var bar = new GameObject("HP").AddComponent<Image>();
        bar.transform.SetParent(canvas.transform);
        var label = new GameObject("Text").AddComponent<Text>();
        label.transform.SetParent(bar.transform);
        var ship = Add<PlayerSpaceHealtManager>(new GameObject("Ship"), "Player");
        // The bar canvas sits in a private field, so it is set through Scene.Set.
        Scene.Set(ship, "_HPMANACanvas", canvas);
        (ship._currentHealth, ship.PlayerMap, ship.transform.position) = (2f, new GameObject("MapPlayer"), new Vector3(5f, 5f, 0f));
        var meteor = new GameObject("meteorit").AddComponent<BoxCollider2D>();
        var shot = Add<LaserScript>(new GameObject("EnemyLaser"), "EnemyLaser");
        shot.damage = 1;
        Engine.Frame();

        // The meteor is a bare collider named meteorit.
        Engine.CollisionEnter(meteor, ship.GetComponent<Collider2D>());
        Assert.Equal(1f, ship._currentHealth);
        Engine.CollisionEnter(shot.GetComponent<Collider2D>(), ship.GetComponent<Collider2D>());
        Engine.Frame();
        Assert.True(meteor && !shot);
        // At zero health the ship returns to the origin, its map marker moves to the fixed start
        // point and the bar reads 10 of 100, a fill of 0.1.
        Assert.Equal(Vector3.zero, ship.transform.position);
        Assert.Equal(new Vector3(14100.58f, -18.67461f, -110f), ship.PlayerMap.transform.position);
        Assert.Equal(("10/100", 0.1f), (label.text, bar.fillAmount));

        // A ship whose canvas field was never set must run a tenth of a second without logging an
        // error.
        Assert.Equal("", Scene.Errors(() =>
        {
            Add<PlayerSpaceHealtManager>(new GameObject("ShipWithNoBar"), "Player");
            Engine.Run(0.1f);
        }));
    }
}
