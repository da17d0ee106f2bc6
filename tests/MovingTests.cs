/*
 * Drives a networked top-down player through a simulated engine. The constructor builds one player
 * and runs a frame so its Start methods have run, and each test then feeds joystick axes or attack
 * calls and checks position, animator parameters and the weapon child. Player and Swing are shared
 * with other test classes, which build players and land hits the same way. Copies of the player
 * change only through explicit PhotonNetwork.SendSerialize calls, so every check on a copy follows
 * such a call.
 */
using Assets.Scripts.UI;
using CnControls;
using UnityEngine;
using Xunit;

public class MovingTests
{
    readonly GameObject player;
    readonly Animator anim;
    readonly GameObject swing;

    public MovingTests()
    {
        Engine.Reset();
        player = Player(Vector3.zero);
        anim = player.GetComponent<Animator>();
        swing = player.transform.Find("swing big").gameObject;
        // One frame lets every component's Start run before a test reads or drives the player.
        Engine.Frame();
    }

    // The player as its prefab holds it: hidden until NetworkInitialization shows it and its children,
    // the weapon child "swing big" among them. The FindAllObjects that statsPlayer's Start reads comes
    // with it.
    internal static GameObject Player(Vector3 at)
    {
        // FindAllObjects is made before the player, so it already exists when the player's
        // components start; its bag is 4 by 2 and its equipment 3 by 1.
        var all = new GameObject("FindAllObjects").AddComponent<FindAllObjects>();
        all.InventoryItems = InventoryTests.Inventory("InventoryItems", 4, 2);
        all.CharacterEquip = InventoryTests.Inventory("CharacterEquip", 3, 1);

        var player = new GameObject("Player") { tag = "Player" };
        // Unity holds back Awake and OnEnable on an inactive object, so nothing starts on a
        // half-built player; the SetActive(true) at the end wakes every component and the weapon
        // child together.
        player.SetActive(false);
        player.transform.position = at;
        var view = player.AddComponent<PhotonView>();
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<SpriteRenderer>().enabled = false;
        player.AddComponent<NetworkInitialization>();
        player.AddComponent<NetworkPlayer>();
        var stats = player.AddComponent<statsPlayer>();
        stats.MaxHealth = 100;
        stats.Strength = 5;
        var controller = player.AddComponent<PlayerController>();
        controller.moveSpeed = 4f;
        controller.attackTime = 0.25f;
        FightingTests.Numbers(player.AddComponent<PlayerHealthManager>());

        var swing = new GameObject("swing big");
        swing.transform.SetParent(player.transform);
        // The swing starts inactive; the attack test expects it to be active only while an attack
        // runs.
        swing.SetActive(false);
        swing.AddComponent<BoxCollider2D>();
        var hurt = swing.AddComponent<HurtEnemy>();
        // The weapon's statsPlayer field takes the player's PhotonView.
        hurt.statsPlayer = view;
        hurt.damageToGive = 10;
        hurt.ClassWeapun = 2;
        hurt.damageBurst = Engine.Prefab("DamageBurst");
        hurt.hitPoint = swing.transform;
        swing.AddComponent<UseSkill>();
        player.SetActive(true);
        return player;
    }

    // An attack whose swing reaches target.
    internal static void Swing(GameObject player, Component target)
    {
        // Attacking and running a frame first makes the weapon child active before the trigger is
        // fired; the last frame lets the results of the hit settle.
        player.GetComponent<PlayerController>().Attack();
        Engine.Frame();
        Engine.TriggerEnter(player.transform.Find("swing big").GetComponent<Collider2D>(), target.GetComponent<Collider2D>());
        Engine.Frame();
    }

    [Fact]
    public void JoystickWalksThePlayerAndACopyGetsTheWalkValues()
    {
        // With moveSpeed 4 and the axis at 1, half a second covers 2 units; the range down to 1.8
        // allows for the first frame.
        CnInputManager.SetAxis("Horizontal", 1f);
        Engine.Run(0.5f);

        Assert.InRange(player.transform.position.x, 1.8f, 2f);
        Assert.True(anim.GetBool("PlayerMoving"));
        Assert.Equal(1f, anim.GetFloat("MoveX"));

        var copy = new GameObject("Player(copy)");
        copy.AddComponent<PhotonView>();
        copy.AddComponent<Animator>();
        copy.AddComponent<NetworkPlayer>();
        // The copy learns the walk state only through this serialize call, and it is expected to
        // turn the owner's MoveX of 1 into LastMoveX on its side.
        PhotonNetwork.SendSerialize(player.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
        Assert.True(copy.GetComponent<Animator>().GetBool("PlayerMoving"));
        Assert.Equal(1f, copy.GetComponent<Animator>().GetFloat("LastMoveX"));

        CnInputManager.SetAxis("Horizontal", 0f);
        // One frame after the stick is released lets the stop take hold before x is read, so the
        // next half second must not move the player at all.
        Engine.Frame();
        float x = player.transform.position.x;
        Engine.Run(0.5f);

        Assert.Equal(x, player.transform.position.x);
        Assert.False(anim.GetBool("PlayerMoving"));
        // LastMoveX keeps the last walking direction after the stop.
        Assert.Equal(1f, anim.GetFloat("LastMoveX"));
    }

    [Fact]
    public void TheSwingIsOutOnlyWhileThePlayerAttacksOnTheOwnerAndOnACopy()
    {
        // The clone of the live player is handed to player 2, so it acts as another client's copy
        // of this player.
        var copy = Object.Instantiate(player);
        copy.GetComponent<PhotonView>().TransferOwnership(new PhotonPlayer(2, false));
        var copySwing = copy.transform.Find("swing big").gameObject;
        // After 0.6 s both bodies are expected to be visible and neither swing out.
        Engine.Run(0.6f);
        Assert.True(player.GetComponent<SpriteRenderer>().enabled && copy.GetComponent<SpriteRenderer>().enabled);
        Assert.False(swing.activeSelf || copySwing.activeSelf);

        player.GetComponent<PlayerController>().Attack();
        // attackTime is 0.25, so at 0.2 s the attack is still running.
        Engine.Run(0.2f);
        PhotonNetwork.SendSerialize(player.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
        Engine.Frame();
        Assert.True(swing.activeSelf && copySwing.activeSelf);
        Assert.True(anim.GetBool("Attack"));

        // This makes 0.3 s, past the 0.25 attackTime, so the swing must be back in on the owner
        // and, after the next send, on the copy.
        Engine.Run(0.1f);
        PhotonNetwork.SendSerialize(player.GetComponent<PhotonView>(), copy.GetComponent<PhotonView>());
        Engine.Frame();
        Assert.False(swing.activeSelf || copySwing.activeSelf);
        Assert.False(anim.GetBool("Attack"));
    }

    [Fact]
    public void APlayerWhoCannotMoveStandsStillWhateverTheStickSays()
    {
        CnInputManager.SetAxis("Vertical", 1f);
        Engine.Run(0.2f);
        // canMove is cleared after 0.2 s of walking up, and a frame runs before y is read, so the
        // check covers only time after the flag took effect.
        player.GetComponent<PlayerController>().canMove = false;
        Engine.Frame();
        float y = player.transform.position.y;
        Engine.Run(0.5f);

        Assert.Equal(y, player.transform.position.y);
        Assert.False(anim.GetBool("PlayerMoving"));
    }
}
