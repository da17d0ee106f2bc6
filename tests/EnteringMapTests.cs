/*
 * Checks how the local player enters the map through ClientServer. The constructor registers a
 * Player prefab whose renderer, collider and Nick child start off, and a ClientServer with three
 * spawn points at x 0, 10 and 20. The tests expect the player at the chosen point, owned locally
 * and shown after half a second, and in the online case followed by the camera within its bounds
 * and by the fog exactly.
 */
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;
using UnityEngine;
using Xunit;

public class EnteringMapTests
{
    readonly ClientServer server;

    public EnteringMapTests()
    {
        Engine.Reset();
        var prefab = Engine.Prefab("Player");
        prefab.tag = "Player";
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<NetworkInitialization>();
        prefab.AddComponent<SpriteRenderer>().enabled = false;
        // These start disabled so the test can see them switched on 0.5 s after the spawn.
        prefab.AddComponent<BoxCollider2D>().enabled = false;
        var nick = new GameObject("Nick");
        nick.transform.SetParent(prefab.transform);
        nick.SetActive(false);

        var go = new GameObject("ClientServer");
        // Kept inactive until SpawnPoints is filled, so the component does not wake to an array of
        // nulls.
        go.SetActive(false);
        server = go.AddComponent<ClientServer>();
        server.SpawnPoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            server.SpawnPoints[i] = new GameObject("Resp" + i).transform;
            // Spawn point i sits at (10 i, 5, 0).
            server.SpawnPoints[i].position = new Vector3(10f * i, 5f, 0f);
        }
        go.SetActive(true);
    }

    [Fact]
    public void LocalPlayerAppearsAtTheChosenSpawnPointAndShowsItself()
    {
        StartGame.OnlineOrOfline = true;
        // NumberResp 2 picks the third point, so the player is expected at (20, 5, 0) on the first
        // frame.
        ClientServer.NumberResp = 2;
        Engine.Frame();

        var player = GameObject.FindWithTag("Player");
        Assert.Equal(new Vector3(20f, 5f, 0f), player.transform.position);
        Assert.True(player.GetComponent<PhotonView>().isMine);
        Assert.Equal("Player1", PhotonNetwork.player.NickName);
        Assert.False(player.GetComponent<SpriteRenderer>().enabled);

        Engine.Run(0.5f);
        Assert.True(player.GetComponent<SpriteRenderer>().enabled);
        Assert.True(player.GetComponent<BoxCollider2D>().enabled);
        Assert.True(player.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void OnlineTheRoomIsJoinedAFrameLaterAndTheCameraFollowsTheLocalPlayerWithinTheBounds()
    {
        // With OnlineOrOfline false the player is expected absent after the first frame and
        // present within 0.5 s.
        StartGame.OnlineOrOfline = false;
        ClientServer.NumberResp = 0;
        var cam = new GameObject("Camera");
        cam.AddComponent<Camera>().orthographicSize = 5f;
        var follow = cam.AddComponent<CameraController>();
        follow.moveSpeed = 60f;
        follow.boundBox = new GameObject("Bounds").AddComponent<BoxCollider2D>();
        follow.boundBox.size = new Vector2(40f, 20f);
        var fog = new GameObject("Fog").AddComponent<FogOfWarPlayer>();
        fog.moveSpeed = 60f;
        fog.xUmnoj = fog.yUmnoj = 1f;
        Engine.Frame();
        Assert.Null(GameObject.FindWithTag("Player"));
        var other = new GameObject("Other") { tag = "Player" };
        // A second Player-tagged object owned by player 2, so both followers must pick the local
        // Player(Clone) rather than any object with the tag.
        other.AddComponent<PhotonView>().TransferOwnership(new PhotonPlayer(2, false));

        Engine.Run(0.5f);
        var player = GameObject.Find("Player(Clone)");
        Assert.NotNull(player);
        Assert.Equal(player, follow.followTarget);
        Assert.Equal(player, fog.followTarget);

        player.transform.position = new Vector3(30f, 12f, 0f);
        Engine.Run(0.5f);
        // The fog is expected exactly on the player at (30, 12, 0). Bounds 40 by 20 at the origin
        // reach x 20 and y 10; orthographic size 5 at 1920 by 1080 shows 5 up and 5 × 1920 / 1080
        // ≈ 8.89 across from the center, so the camera clamps to x 20 − 8.89 ≈ 11.11 and y 10 − 5
        // = 5.
        Assert.Equal(new Vector3(30f, 12f, 0f), fog.transform.position);
        Assert.Equal(20f - 5f * 1920f / 1080f, cam.transform.position.x, 3);
        Assert.Equal(5f, cam.transform.position.y, 3);
    }
}
