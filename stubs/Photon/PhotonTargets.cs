// Stand-in for PhotonTargets (Photon PUN classic): who an RPC reaches.
public enum PhotonTargets
{
    All,
    Others,
    MasterClient
}
