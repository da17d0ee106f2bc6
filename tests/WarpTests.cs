/*
 * Checks that a player touching a TeleportGoScene door in an offline Photon room copies the door's
 * spawn number, destroys the player, leaves the room, and loads the target scene only after a
 * delay with the load panel shown.
 */
using System.Collections.Generic;
using Assets.Scripts.AllMaps;
using Assets.Scripts.UI;
using UnityEngine;
using Xunit;

public class WarpTests
{
    [Fact]
    public void TeleportSetsTheSpawnPointLeavesTheRoomAndLoadsItsScene()
    {
        Engine.Reset();
        var loads = Scene.Loads();
        var prefab = Engine.Prefab("Player");
        prefab.tag = "Player";
        prefab.AddComponent<PhotonView>();
        prefab.AddComponent<BoxCollider2D>();
        var ui = new GameObject("UI").AddComponent<UIButtonManager>();
        ui.LoadPanel = new GameObject("Load");
        ui.LoadPanel.SetActive(false);
        var door = new GameObject("Door");
        var teleport = door.AddComponent<TeleportGoScene>();
        teleport.GoScene = "P1_Map002";
        // _numberResp is private, so it is set through Scene.Set; ClientServer.NumberResp must
        // equal this 3 after the touch.
        Scene.Set(teleport, "_numberResp", 3);
        PhotonNetwork.offlineMode = true;
        PhotonNetwork.JoinRandomRoom();
        var player = PhotonNetwork.Instantiate("Player", Vector3.zero, Quaternion.identity, 0);
        Engine.Frame();

        Engine.TriggerEnter(door.AddComponent<BoxCollider2D>(), player.GetComponent<BoxCollider2D>());
        Engine.Frame();
        Assert.Equal(3, ClientServer.NumberResp);
        Assert.False(player);
        Assert.False(PhotonNetwork.inRoom);
        // One frame after the touch nothing is loaded yet, because the scene load is delayed.
        Assert.Empty(loads);

        // Half a second is long enough for the delayed load to run and show LoadPanel.
        Engine.Run(0.5f);
        Assert.True(ui.LoadPanel.activeSelf);
        Assert.Equal(new[] { "P1_Map002" }, loads);
    }
}
