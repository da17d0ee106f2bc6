// Stand-in for PhotonNetwork (Photon PUN classic) and its game server: one local client, which is in every
// room it asks for and is its master client unless the host hands that on; offline mode answers at once,
// online mode a frame later.
// Instantiate copies a prefab registered with Resources for the local player (or for the room, as a
// scene object); leaving the room cleans up what was instantiated, as PUN does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonNetwork
{
    static readonly List<GameObject> instantiated = new List<GameObject>();
    static bool offline;
    static bool connected;

    public static PhotonPlayer player { get; private set; } = new PhotonPlayer(1, true);

    public static PhotonPlayer masterClient { get; private set; } = player;

    // Host side: hands the master client's part to another player (new PhotonPlayer(2, false)).
    public static bool SetMasterClient(PhotonPlayer masterClientPlayer)
    {
        masterClient = masterClientPlayer;
        return true;
    }

    public static string playerName
    {
        get { return player.NickName; }
        set { player.NickName = value; }
    }

    public static bool inRoom { get; private set; }

    public static bool offlineMode
    {
        get { return offline; }
        set
        {
            offline = value;
            if (value && !connected)
            {
                connected = true;
                Broadcast("OnConnectedToMaster");
            }
        }
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        Engine.Later(() =>
        {
            connected = true;
            Broadcast("OnConnectedToMaster");
        });
        return true;
    }

    public static bool JoinRandomRoom()
    {
        if (!connected)
            return false;
        if (offline)
            return CreateRoom(null);
        Engine.Later(() => Broadcast("OnPhotonRandomJoinFailed", new object[] { new object[] { (short)32760, "No match found" } }));
        return true;
    }

    public static bool CreateRoom(string roomName)
    {
        if (!connected)
            return false;
        System.Action join = () =>
        {
            inRoom = true;
            Broadcast("OnCreatedRoom");
            Broadcast("OnJoinedRoom");
        };
        if (offline)
            join();
        else
            Engine.Later(join);
        return true;
    }

    public static void Disconnect()
    {
        foreach (var go in instantiated.ToArray())
            Object.Destroy(go);
        instantiated.Clear();
        bool was = connected;
        inRoom = false;
        connected = false;
        offline = false;
        if (was)
            Broadcast("OnDisconnectedFromPhoton");
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data = null)
    {
        return Spawn(prefabName, position, rotation, data, player);
    }

    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        return Spawn(prefabName, position, rotation, data, null);
    }

    static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, object[] data, PhotonPlayer owner)
    {
        var prefab = Resources.Load(prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
            return null;
        }
        var views = prefab.GetComponentsInChildren<PhotonView>(true);
        foreach (var v in views)
        {
            v.ownerPlayer = owner;
            v.instantiationData = data;
        }
        var go = Object.Instantiate(prefab, position, rotation);
        foreach (var v in views)
        {
            v.ownerPlayer = null;
            v.instantiationData = null;
        }
        instantiated.Add(go);
        go.SendMessage("OnPhotonInstantiate", new PhotonMessageInfo(owner ?? player, go.GetComponent<PhotonView>()));
        return go;
    }

    public static void Destroy(GameObject targetGo)
    {
        instantiated.Remove(targetGo);
        Object.Destroy(targetGo);
    }

    public static void DestroyPlayerObjects(int playerId)
    {
        foreach (var go in instantiated.ToArray())
        {
            var view = go.GetComponent<PhotonView>();
            if (view != null && view.owner != null && view.owner.ID == playerId)
                Destroy(go);
        }
    }

    // Host side: what one copy of an object writes in OnPhotonSerializeView reaches another copy, as the
    // server carries it between two clients.
    public static void SendSerialize(PhotonView from, PhotonView to)
    {
        var stream = new PhotonStream(true);
        from.Serialize(stream);
        stream.isWriting = false;
        to.Serialize(stream);
    }

    static void Broadcast(string callback, object[] args = null)
    {
        foreach (var script in Object.FindObjectsOfType<MonoBehaviour>())
            Engine.Send(script, callback, args ?? new object[0]);
    }

    internal static void Reset()
    {
        instantiated.Clear();
        offline = connected = false;
        inRoom = false;
        player = new PhotonPlayer(1, true);
        masterClient = player;
    }
}
