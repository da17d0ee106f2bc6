// Stand-in for Photon.PunBehaviour (Photon PUN classic): a script whose connection callbacks PhotonNetwork
// calls.
namespace Photon
{
    public class PunBehaviour : MonoBehaviour
    {
        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnJoinedRoom()
        {
        }
    }
}
