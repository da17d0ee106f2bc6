/*
 * Networked destructible object whose TakeDamage RPC lowers health by one per call. The first time
 * health reaches zero, the owning client rolls loot and spawns an explosion as scene objects. It
 * then tells all clients to run DestroyGameObject, where again only the owner network-destroys it
 * and notifies an attached AiDelMob.
 */
using System;
using UnityEngine;

public class HealthMushroom : Photon.MonoBehaviour {

    object[] obj;

    public int RateLoot1;
    public GameObject Loot1;

    public int RateLoot2;
    public GameObject Loot2;

    public int RateLoot3;
    public GameObject Loot3;

    public int MaxHealth;
    public int currentHealth;

    bool isDead;

    public int StartingHealth
    {

        get {
            // Scene-owned views use MaxHealth alone; otherwise the owner's "Health" custom
            // property adds ten per point, so MaxHealth 20 and Health 3 give 50.
            return MaxHealth + (photonView.isSceneView ? 0 : (int)photonView.owner.CustomProperties["Health"]  * 10);
        }
        set {

        }
    }
    public int CurrentHealth
    {
        get { return currentHealth; }
        set { currentHealth = value; }
    }
	void Awake()
	{
		CurrentHealth = StartingHealth;
	}
	
	// Update is called once per frame
	void Update ()
	{
			
	}
    [PunRPC]
    public void TakeDamage(int amount, PhotonMessageInfo info)
    {

        CurrentHealth--;

        if (CurrentHealth <= 0 && !isDead)
        {
            isDead = true; 

			if (photonView.isMine)
			{   
                // One roll in 0 to 9999 is shared by all three loot checks, so a rate of 2500
                // drops about a quarter of the time, and several items can drop together.
                int randomInt = UnityEngine.Random.Range(0, 10000);
                if(Loot1 != null && randomInt <= RateLoot1)
                {
                    PhotonNetwork.InstantiateSceneObject(Loot1.name, transform.position, transform.rotation, 0, obj);
                }
                if (Loot2 != null && randomInt <= RateLoot2)
                {
                    PhotonNetwork.InstantiateSceneObject(Loot2.name, transform.position, transform.rotation, 0, obj);
                }
                if (Loot3 != null && randomInt <= RateLoot3)
                {
                    PhotonNetwork.InstantiateSceneObject(Loot3.name, transform.position, transform.rotation, 0, obj);
                }

                PhotonNetwork.InstantiateSceneObject("Explosion1", transform.position, transform.rotation, 0, obj);

                photonView.RPC("DestroyGameObject", PhotonTargets.All);
		    }
		}
    }
    [PunRPC]
    public void DestroyGameObject()
    {
		if (photonView.isMine)
		{
			PhotonNetwork.Destroy(gameObject);

			if (GetComponent<AiDelMob>() != null)
			{
				GetComponent<AiDelMob>().KilEnemy();
			}

		}
    }


}
