/*
 * Exercises chat and emotes in an offline Photon room. The constructor builds a FindAllObjects
 * with closed inventory and equipment panels, and a ChatSmile wired to its chat panel, closed
 * emote panel and input field, then joins a room as "Ann". Player<T> instantiates a networked
 * player whose statsPlayer bubble text the tests read. Messages are expected in the log and in the
 * bubble until they time out; emotes are expected as children three units above the player, and
 * for a ship as a room object.
 */
using Assets.Scripts.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChatTests
{
    /// <summary>
    /// Rebuilt for every test, since xUnit constructs the class once per test.
    /// </summary>
    readonly ChatSmile chat;

    public ChatTests()
    {
        // Must run first: everything created below lives in the engine state this call clears.
        Engine.Reset();
        var all = new GameObject("All").AddComponent<FindAllObjects>();
        all.InventoryItems = Closed("Inventory").AddComponent<Inventory>();
        all.CharacterEquip = Closed("Equip").AddComponent<Inventory>();
        chat = new GameObject("Chat").AddComponent<ChatSmile>();
        chat.PanelChat = new GameObject("PanelChat");
        chat.PanelSmile = Closed("PanelSmile");
        chat.TextInput = new GameObject("Input").AddComponent<InputField>();
        // The sender name prefixes every log line, so the first test expects "Ann: hi"; offline
        // mode and the joined room are in place before any PhotonNetwork.Instantiate in the tests.
        PhotonNetwork.playerName = "Ann";
        PhotonNetwork.offlineMode = true;
        PhotonNetwork.JoinRandomRoom();
    }

    static GameObject Closed(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Registers a prefab tagged Player with a PhotonView, the network script T and a statsPlayer
    /// whose Shat is a Text on a child named Bubble, then instantiates it at (2, 1, 0), the
    /// two-argument Vector3 setting z to 0; the tests inspect the returned instance, not the
    /// prefab.
    /// </summary>
    static GameObject Player<T>(string name) where T : Component
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = "Player";
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<T>();
        var bubble = new GameObject("Bubble");
        bubble.transform.SetParent(prefab.transform);
        prefab.AddComponent<statsPlayer>().Shat = bubble.AddComponent<Text>();
        return PhotonNetwork.Instantiate(name, new Vector3(2f, 1f), Quaternion.identity, 0);
    }

    [Fact]
    public void AMessageShowsInTheLogAndOverThePlayerThenAnEmoteAppears()
    {
        var log = Scene.TextPanel();
        var player = Player<NetworkPlayer>("Player");
        Engine.Prefab("Smile3");
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraController>();
        follow.boundBox = new GameObject("Bounds").AddComponent<BoxCollider2D>();
        // Sets chat's field _photonView2 by name to the CameraController; the frame after it lets
        // the new components start before any message is sent.
        Scene.Set(chat, "_photonView2", follow);
        Engine.Frame();

        chat.TextInput.text = "hi";
        chat.sendMessage();
        Assert.Equal("Ann: hi", log.text);
        Assert.Equal("hi", player.GetComponent<statsPlayer>().Shat.text);
        Assert.Equal("", chat.TextInput.text);
        // The bubble is expected to keep the text for at least 4.5 s and to be cleared by 5.5 s
        // after sending.
        Engine.Run(4.5f);
        Assert.Equal("hi", player.GetComponent<statsPlayer>().Shat.text);
        Engine.Run(1f);
        Assert.Equal("", player.GetComponent<statsPlayer>().Shat.text);

        chat.panelSmile();
        Assert.True(chat.PanelSmile.activeSelf);
        // The emote is expected to close the chat panel and appear as a child named Smile3(Clone)
        // at (2, 4, 0), three units above the player's (2, 1, 0).
        chat.Smile3();
        Assert.False(chat.PanelChat.activeSelf);
        var smile = player.transform.Find("Smile3(Clone)");
        Assert.Equal(new Vector3(2f, 4f), smile.position);

        chat.TextInput.text = "bye";
        chat.sendMessage();
        // With the chat object deactivated right after sending, the bubble is expected empty after
        // only 3.1 s, sooner than the 4.5 s it lasted above.
        chat.gameObject.SetActive(false);
        Engine.Run(3.1f);
        Assert.Equal("", player.GetComponent<statsPlayer>().Shat.text);
    }

    [Fact]
    public void AShipShowsItsEmoteAsARoomObject()
    {
        var ship = Player<NetworkPlayerSpace>("Ship");
        // Unlike Smile3 in the other test, this emote prefab has a PhotonView, and its instance is
        // expected to be a scene view, a room object rather than one owned by the player.
        Engine.Prefab("Smile2").AddComponent<PhotonView>();
        Engine.Frame();

        chat.Smile2();

        var smile = ship.transform.Find("Smile2(Clone)");
        Assert.Equal(new Vector3(2f, 4f), smile.position);
        Assert.True(smile.GetComponent<PhotonView>().isSceneView);
    }
}
