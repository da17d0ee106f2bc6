using UnityEngine;

namespace Assets.Scripts.AllMaps
{
    /// <summary>
    /// A map scene's network start: joins a room (an offline one in single player) and puts the local
    /// player at the spawn point a teleport picked.
    /// </summary>
    public class ClientServer : Photon.PunBehaviour
    {
        // Static, so the spawn number a teleport sets outlives the scene load.
        public static int NumberResp;
        public string WorldMap;
        public string PlayerPrefab = "Player";
        public Transform[] SpawnPoints;

        void Start()
        {
            if (StartGame.OnlineOrOfline)
            {
                PhotonNetwork.offlineMode = true;
            }
            else
            {
                PhotonNetwork.ConnectUsingSettings("1.0");
            }
        }

        public override void OnConnectedToMaster()
        {
            PhotonNetwork.JoinRandomRoom();
        }

        void OnPhotonRandomJoinFailed()
        {
            PhotonNetwork.CreateRoom(null);
        }

        public override void OnJoinedRoom()
        {
            PhotonNetwork.Instantiate(PlayerPrefab, SpawnPoints[NumberResp].position, Quaternion.identity, 0);
        }
    }
}
