/*
 * Shows the locally saved player name, or the owner's nickname when the parent holds a PhotonView
 * that has an owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class NickUI : Photon.MonoBehaviour
{

	public Text tm;
    // Use this for initialization
    private void Awake()
    {
        PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");
    }

    void Start()
    {
        tm.text = PhotonNetwork.playerName;
        var netView = transform.parent.GetComponent<PhotonView>();
        if (netView != null && netView.owner != null)
        {
           tm.text = netView.owner.NickName;         
        }
    }
}
