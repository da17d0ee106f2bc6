// Stand-in for PhotonPlayer (Photon PUN classic): a client in the room. Here the only one is the local
// client, which is also the master client unless the host hands that to another.
using System.Collections;

public class PhotonPlayer
{
    public PhotonPlayer(int id, bool isLocal)
    {
        ID = id;
        IsLocal = isLocal;
    }

    public int ID { get; }
    public bool IsLocal { get; }
    public bool IsMasterClient
    {
        get { return PhotonNetwork.masterClient == this; }
    }

    public string NickName { get; set; } = "";
    public Hashtable CustomProperties { get; } = new Hashtable();
}
