/*
 * Drives a top-down ship each frame from CnControls axes: the move axes step the rigidbody and set
 * the animator's Move flag, and the Mouse axes set facing and fire the laser on a cooldown.
 * Movement and Rotation share angle1, the last non-zero angle, which keeps the facing when no axis
 * is pushed. An optional background material scrolls its texture along the dominant movement axis,
 * and an RPC variant spawns the laser through Photon.
 */
using System.Collections.Generic;
using CnControls;
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerSpaceController : MonoBehaviour {

    public float playerSpeed = 2f;
	public AudioClip shootSound;
    float modH;
    float modV;
    Rigidbody2D rbody;
    float angle1;

	private float _realSpeed;
 
    public GameObject bg;
    Animator animator;
    private bool attacking;
    public float attackTime;
    private float attackTimerCounter;
    public Vector2 lastMove;
    private Vector3 lastMovement = new Vector3();

    public GameObject laser;
    public Vector3 bulletOffset = new Vector3(0, 0.5f, 0);
    public float laserDistance = 0.2f;
    public float timeBetweenFires = 0.3f;
    private float timeTilNextFire;
    public List<KeyCode> shootButton;
    public bool shot;
    public float speedBG = 0.5f;

    public string startPoint;

    // Use this for initialization
    void Start () {

        animator = GetComponent<Animator>();
        rbody = GetComponent<Rigidbody2D>();

		// This is a per-frame step that is not scaled by deltaTime: a playerSpeed of 2 moves 0.02
		// units per Update at full axis.
		_realSpeed = playerSpeed * 0.01f;
    }
	
	// Update is called once per frame
	void Update () {
	    Movement();
        // Runs after Movement, so its rotation wins: the aim angle is used when non-zero;
        // otherwise Atan2(0,0) is 0 and angle1, just set from movement, is used.
        Rotation();
		
		//Таймеры атаки
		if (attacking) {
			// The Attack flag clears once attackTime seconds have counted down since the last
			// shot.
			if (attackTimerCounter > 0) {
				attackTimerCounter -= Time.deltaTime;
			}
			if (attackTimerCounter <= 0) {
				attacking = false;
				animator.SetBool ("Attack", false);
			}
		}
	    // Any non-zero aim axis fires once timeTilNextFire is below zero, and the timer restarts
	    // from timeBetweenFires.
	    if ((CnInputManager.GetAxisRaw("Mouse X") != 0 || CnInputManager.GetAxisRaw("Mouse Y") != 0) && timeTilNextFire < 0) {
		    timeTilNextFire = timeBetweenFires;
		    ShootLaser();
		}

		// The timer decreases every frame even while idle, so the first aim input after a pause
		// fires at once.
		timeTilNextFire -= Time.deltaTime;

        if (bg != null) {

            modH = Mathf.Abs(CnInputManager.GetAxisRaw("Horizontal"));
            modV = Mathf.Abs(CnInputManager.GetAxisRaw("Vertical"));

            // Only the dominant axis scrolls; when both magnitudes are equal, including no input,
            // the offset is left unchanged.
            if (modV > modH) {
                
                if (CnInputManager.GetAxisRaw("Vertical") < 0) {
                    // The offset comes from total elapsed time rather than being accumulated: at
                    // Time.time 10 with speedBG 0.5 it is 5 for downward input and -5 for upward
                    // input.
                    Vector2 offset = new Vector2(0, (Time.time * speedBG));
                    bg.GetComponent<Renderer>().material.mainTextureOffset = offset;
                }

                if (CnInputManager.GetAxisRaw("Vertical") > 0) {
                    Vector2 offset = new Vector2(0, (Time.time * -speedBG));
                    bg.GetComponent<Renderer>().material.mainTextureOffset = offset;
                }
            }

            if (modV < modH) {
                if (CnInputManager.GetAxisRaw("Horizontal") < 0) {
                    Vector2 offset =
                        new Vector2((Time.time * speedBG), 0);
                    bg.GetComponent<Renderer> ().material.mainTextureOffset =
                        offset;
                }

                if (CnInputManager.GetAxisRaw ("Horizontal") > 0) {
                    Vector2 offset =
                        new Vector2((Time.time * -speedBG), 0);
                    bg.GetComponent<Renderer> ().material.mainTextureOffset =
                        offset;
                }
            }
        }

	}

    void Rotation() {
		
		//смотрит в сторону мыши при нажатии лкм
	    float horizontalMouse;
	    float verticalMouse;
	    float angleMouse;

        
	    horizontalMouse = CnInputManager.GetAxisRaw("Mouse X");
	    verticalMouse = CnInputManager.GetAxisRaw("Mouse Y");
	    // Atan2 gives degrees counter-clockwise from +x, and subtracting 90 turns the sprite's up
	    // axis along it: aiming straight up (0,1) gives 90 and a z rotation of 0.
	    angleMouse = (Mathf.Atan2(verticalMouse, horizontalMouse) * Mathf.Rad2Deg);
	    Quaternion quatMouse = Quaternion.Euler(new Vector3(0, 0, angleMouse -90));

	    transform.rotation = quatMouse;

	    if (angleMouse != 0) {
			angle1 = angleMouse;
		}

	    if (angleMouse == 0)
	    {
			transform.rotation =
				Quaternion.Euler(new Vector3(0, 0, angle1-90));
	    }
    }

	void Movement() {
		
		Vector2 input = new Vector2 (CnInputManager.GetAxisRaw ("Horizontal"), CnInputManager.GetAxisRaw ("Vertical"));
		rbody.MovePosition (rbody.position + input *  _realSpeed);
		
	    // Movement only sets facing when there is no aim input, and it stores a non-zero angle in
	    // angle1 for Rotation to reuse.
	    if (CnInputManager.GetAxisRaw("Mouse X") == 0 && CnInputManager.GetAxisRaw("Mouse Y") == 0) {
	        float horizontal;
	        float vertical;
	        float angle;

	        horizontal = CnInputManager.GetAxisRaw("Horizontal");
	        vertical = CnInputManager.GetAxisRaw("Vertical");
	        angle = (Mathf.Atan2(vertical, horizontal) * Mathf.Rad2Deg);
	        Quaternion quat = Quaternion.Euler(new Vector3(0, 0, angle - 90));

	        transform.rotation = quat;

	        if (angle != 0) {
	            angle1 = angle;
	        }

	        if (angle == 0) {
	            transform.rotation =
	                Quaternion.Euler(new Vector3(0, 0, angle1 - 90));
	        }
	    }

	    if (CnInputManager.GetAxisRaw("Horizontal") != 0 || CnInputManager.GetAxisRaw("Vertical") != 0) {
	        animator.SetBool("Move", true);
	    }

	    if (CnInputManager.GetAxisRaw("Horizontal") == 0 && CnInputManager.GetAxisRaw ("Vertical") == 0) {
	        animator.SetBool("Move", false);
	    }
    }

    private void ShootLaser() {
	    if (laser!=null)
	    {
		    // Rotating bulletOffset by the ship's rotation keeps the spawn point in front of the
		    // ship whichever way it faces; the sound needs an AudioSource on this object.
		    Vector3 rotation = transform.rotation*(bulletOffset);
		    Instantiate(laser, transform.position+ rotation, transform.rotation); // объект, позиция, угол поворота
		    GetComponent<AudioSource>().PlayOneShot (shootSound);
		    attackTimerCounter = attackTime;              
		    attacking = true;
		    animator.SetBool("Attack", true);

        }
    }

    /// <summary>
    /// Networked variant: it spawns the laser by prefab name through PhotonNetwork.Instantiate and
    /// plays no sound or attack animation.
    /// </summary>
    [PunRPC]
    public void LaserInstanciate()
    {
        Vector3 rotation = transform.rotation * (bulletOffset);
        PhotonNetwork.Instantiate(laser.name,
            transform.position + rotation,
            transform.rotation, 0);
    }
}
