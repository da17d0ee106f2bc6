// Stand-in for Photon.MonoBehaviour (Photon PUN classic): a script that reaches its object's PhotonView.
namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView
        {
            get { return GetComponent<PhotonView>(); }
        }
    }
}
