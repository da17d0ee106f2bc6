/*
 * Tracks the player's health, regenerates it slowly and shows it as text and a fill bar on
 * _HPMANACanvas. Collisions with lasers or meteorites lower it. At zero health it spawns an
 * explosion, resets the player to the origin with 10 health and moves PlayerMap to a fixed
 * position.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerSpaceHealtManager : MonoBehaviour {
    [SerializeField] private GameObject _HPMANACanvas;
    [HideInInspector] public float _maxDamage;
    [HideInInspector] public float _maxArmor;

    private float _timeRegHP;
    public float _currentHealth = 60; 
    public float _maxHealth = 100;
    [HideInInspector] public float _maxMana = 100; 


    private Text _hpText;
    private Text _manaText;
    private Image _hpImage;
    private Image _manaImage;

    [SerializeField] private AudioClip _hitSound;

    [SerializeField] private Transform _explosion;

    public GameObject PlayerMap;

    // Use this for initialization
    void Start () {

        if (_HPMANACanvas != null)
        {
            // Requires the canvas's second child to hold the bar Image and that child's first
            // child to hold the Text.
            _hpText = _HPMANACanvas.transform.GetChild(1).GetChild(0).GetComponent<Text>();
            _hpImage = _HPMANACanvas.transform.GetChild(1).GetComponent<Image>();

            UpdateHPBar();
        }
    }

    void Update()
    {
        RegenetationHP();
        // Runs every frame; with no _HPMANACanvas there is no bar to update, as in Start.
        if (_HPMANACanvas != null)
        {
            UpdateHPBar();
        }
    }

    private void UpdateHPBar()
    {
        _hpText.text = _currentHealth + "/" + _maxHealth;

        // The fill is the health fraction, so 60 / 100 gives 0.6.
        float currentValue = _currentHealth / _maxHealth;
        _hpImage.fillAmount = currentValue;
    }

    private void RegenetationHP()
    {
        // The timer only runs below maximum and adds 1 point every 30 seconds, so going from 60 to
        // 100 takes 40 * 30 = 1200 seconds.
        if(_currentHealth < _maxHealth)
        {
            _timeRegHP += Time.deltaTime;
            if (_timeRegHP >= 30f)
            {
                _currentHealth += 1;
                _timeRegHP = 0;
            }
        }
    }
    void OnCollisionEnter2D(Collision2D theCollision)
    {
        // Any tag containing Laser counts. The damage comes from the LaserScript on that object,
        // which is then destroyed. Meteorites, matched by name, cost 1 point and are not
        // destroyed.
        if (theCollision.gameObject.tag.Contains("Laser"))
        {
            LaserScript laser = theCollision.gameObject.GetComponent("LaserScript") as LaserScript;
            _currentHealth -= laser.damage;
            Destroy(theCollision.gameObject);
            GetComponent<AudioSource>().PlayOneShot(_hitSound);
        }
        if (theCollision.gameObject.name.Contains("meteorit"))
        {
            LaserScript laser = theCollision.gameObject.GetComponent("LaserScript") as LaserScript;
            _currentHealth -= 1;
            GetComponent<AudioSource>().PlayOneShot(_hitSound);
        }
        // Checked after both damage cases, so a single collision can take the player from positive
        // health to dead.
        if (_currentHealth <= 0)
        {

            // Instantiate the explosion where the player is
            if (_explosion)
            {
                GameObject explode = Instantiate(_explosion, transform.position, transform.rotation).gameObject;
                Destroy(explode, 2f);
            }

            // Reset the player
            gameObject.SetActive(false);
            transform.position = new Vector2(0, 0);
            _currentHealth = 10;
            gameObject.SetActive(true);

            PlayerMap.transform.position = new Vector3(14100.58f, -18.67461f, -110);


        }
    }
}
