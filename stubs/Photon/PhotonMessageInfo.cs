// Stand-in for PhotonMessageInfo (Photon PUN classic): who sent an RPC or an instantiation.
public struct PhotonMessageInfo
{
    public PhotonMessageInfo(PhotonPlayer sender, PhotonView view)
    {
        this.sender = sender;
        photonView = view;
    }

    public readonly PhotonPlayer sender;
    public readonly PhotonView photonView;
}
