/*
 * Synchronises a player's transform and Attack animator flag over Photon. The owning client writes
 * position, rotation and the flag on each serialization tick; other clients read them and, in
 * Update, interpolate from the pose they had at receipt toward the received one. An RPC spawns one
 * of five numbered smile scene objects, parented to the player and placed above it.
 */
using Assets.Scripts.UI;
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class NetworkPlayerSpace : Photon.MonoBehaviour
{
	Animator anim;
	object[] obj;
	Vector3 latestCorrectPos;
	Vector3 onUpdatePos;
	Quaternion latestCorrectRot;
	Quaternion onUpdateRot;
	float fraction;
	PlayerHealthManager health;

	void Awake()
	{
		latestCorrectPos = transform.position;
		onUpdatePos = transform.position;
		latestCorrectRot = transform.rotation;
		onUpdateRot = transform.rotation;

		anim = GetComponent<Animator>();
	}
    
	/// <summary>
	/// Reads must follow the write order exactly: position, rotation, then the Attack bool.
	/// </summary>
	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting)
		{
			stream.SendNext(transform.position);
			stream.SendNext(transform.rotation);
			stream.SendNext(anim.GetBool("Attack"));
		}
		else
		{
			latestCorrectPos = (Vector3)stream.ReceiveNext();
			// Taking the current pose as the new start and resetting fraction restarts
			// interpolation from where the object is now, so a new packet causes no jump.
			onUpdatePos = transform.localPosition;
			latestCorrectRot = (Quaternion)stream.ReceiveNext();
			onUpdateRot = transform.localRotation;
			fraction = 0;
			anim.SetBool("Attack", (bool)stream.ReceiveNext());
		}
	}

	void Update()
	{
		// The owner moves its own transform, so interpolation only runs on remote copies.
		if (photonView.isMine)
		{
		    return;
		}

		// At 9 per second, fraction reaches 1 after about 0.11 s; Lerp clamps values above 1, so
		// the object then rests at the received pose until the next packet.
		fraction = fraction + Time.deltaTime * 9;
		transform.localPosition = Vector3.Lerp(onUpdatePos, latestCorrectPos, fraction); // set our pos between A and B
		transform.localRotation = Quaternion.Lerp(onUpdateRot, latestCorrectRot, fraction); // set our rotation between A and B

	}


	/// <summary>
	/// Only SmileN values 1 to 5 create an object; any other value does nothing.
	/// </summary>
	[PunRPC]
	public void SmileStart(int SmileN)
	{
		if (SmileN == 1) {
			GameObject instance1 =
				PhotonNetwork.InstantiateSceneObject ("Smile1",
					transform.position,
					transform.rotation,
					0,
					obj);
			instance1.transform.parent = this.gameObject.transform;
			// After parenting, the smile is moved to 3 world units above the player's position.
			instance1.GetComponent <Transform>().position = new Vector3 (transform.position.x, transform.position.y+3);
		}
		else if (SmileN == 2) {
			GameObject instance1 =
				PhotonNetwork.InstantiateSceneObject ("Smile2",
					transform.position,
					transform.rotation,
					0,
					obj);
			instance1.transform.parent = this.gameObject.transform;
			instance1.GetComponent <Transform>().position = new Vector3 (transform.position.x, transform.position.y+3);
		}
		else if (SmileN == 3) {
			GameObject instance1 =
				PhotonNetwork.InstantiateSceneObject ("Smile3",
					transform.position,
					transform.rotation,
					0,
					obj);
			instance1.transform.parent = this.gameObject.transform;
			instance1.GetComponent <Transform>().position = new Vector3 (transform.position.x, transform.position.y+3);
		}
		else if (SmileN == 4) {
			GameObject instance1 =
				PhotonNetwork.InstantiateSceneObject ("Smile4",
					transform.position,
					transform.rotation,
					0,
					obj);
			instance1.transform.parent = this.gameObject.transform;
			instance1.GetComponent <Transform>().position = new Vector3 (transform.position.x, transform.position.y+3);
		}
		else if (SmileN == 5) {
			GameObject instance1 =
				PhotonNetwork.InstantiateSceneObject ("Smile5",
					transform.position,
					transform.rotation,
					0,
					obj);
			instance1.transform.parent = this.gameObject.transform;
			instance1.GetComponent <Transform>().position = new Vector3 (transform.position.x, transform.position.y+3);
		}
	}
}
