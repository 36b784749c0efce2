using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class PlayerHealth : MonoBehaviour                           // Controls all health functions and effects
{
    public float m_StartingHealth = 100f;                           // Starting player health       
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);         // Screenflash when damaged
    public float m_CurrentHealth;                                   // Current player health

    public Slider m_Slider;                                         // Health level UI slider
    public Image m_FillImage;                                       // Health level UI colour
    public Color m_ZeroHealthColor;                                 // Red
    public Color m_FullHealthColor;                                 // Green

    public Image damageImage;                                       // Screenflash image
    public float flashSpeed;                                        // Screenflash speed

    public GameObject m_ExplosionPrefab;                            // Prefab needed to spawn the explosion particles - explosion

    public float DeadSpinSpeed;                                     // Speed of torque when dead
    public float DeadMoveSpeed = 6f;                                // Speed of extra dead movement
    private Vector3 velocity;                                       // Speed of dead movement
    public bool m_dead;                                             // Is dead or not
    private float friction = 0.2f;                                  // Friction when dead, allow us to control deceleration

    private AudioSource m_ExplosionAudio;                           // mission shot of explosion sound
    private ParticleSystem m_ExplosionParticles;                    // explosion particles

    float half;                                                     // Half of start health - 50% for smoke signature
    float quarter;                                                  // Quarter of start health - 25% for fire and flash signature
    bool damaged;                                                    // damaged or not - screenflash

    private Scroll scroll;                                           // Control the Forward Scrolling 
    private HitFlash hitflash;                                       // Control the Hit Flash
    private ToggleShooting shooting;                                 // Control the Shooting
    private Canvas HUD;                                              // Control the HUD visibilty

    private ParticleSystem playSmoke;                                 // Smoke alive path
    private ParticleSystem playFire;                                  // Fire alive particle effects
    private ParticleSystem flash;                                     // Flash alive particle effects

    private ParticleSystem deathFire;                                 // Fire particle effects when dead
    private ParticleSystem deadExp;                                   // Dead explosion flash
    private ParticleSystem deadFlash;                                 // Dead full screen flash

    private ParticleSystem shellsR;                                  // Control shell particles when dead
    private ParticleSystem shellsL;                                  // Shell effects

    public static bool kamikadze = false;                            // Static bool for kamikadze mode

    private WinManager Win;                                          // Reference to win manager
    private GameOverManager GameOver;                                // Reference to game over manager

    private PauseManager menu;                                       // Reference to pause menu manager
    private PlayerMovement pm;                                       // Reference to player movement component
    private CameraAim camAim;                                        // Reference to camera mouse look script
    private Rigidbody rb;                                            // Reference to rigidbody - we can control a dead aircraft falling to the ground

    private ExplodeShake explShake;                                  // Reference to the cameras shake script

    private Image joy;												 // Reference to the mobile joystick
    private Button menuButton;										 // Reference to pause menu button
    
    void Awake()
    {
        HUD = GameObject.Find("HUDCanvas").GetComponent<Canvas>();
        shooting = GameObject.Find("PlayerHeli").GetComponent<ToggleShooting>();
        scroll = GetComponentInParent<Scroll>();
        hitflash = GetComponent<HitFlash>();
        Win = GameObject.Find("WinCanvas").GetComponent<WinManager>();
        GameOver = GameObject.Find("GameOverCanvas").GetComponent<GameOverManager>();

        playSmoke = transform.Find("PlayerSmoke").GetComponent<ParticleSystem>();
        playFire = transform.Find("PlayerFire").GetComponent<ParticleSystem>();
        flash = transform.Find("ExplosionParticles").GetComponent<ParticleSystem>();

        deathFire = transform.Find("PlayerFireDeath").GetComponent<ParticleSystem>();
        deadExp = GameObject.Find("DeadExp").GetComponent<ParticleSystem>();
        deadFlash = GameObject.Find("DeadFlash").GetComponent<ParticleSystem>();

        menu = GameObject.Find("MenuCanvas").GetComponent<PauseManager>();

        pm = GetComponent<PlayerMovement>();
        camAim = GameObject.Find("CameraAim").GetComponent<CameraAim>();

        rb = GetComponent<Rigidbody>();

        shellsR = transform.Find("Muzzles/MuzzleFlashR/Shells").GetComponent<ParticleSystem>();
        shellsL = transform.Find("Muzzles/MuzzleFlashL/Shells").GetComponent<ParticleSystem>();

        explShake = GameObject.Find("CameraPersp").GetComponent<ExplodeShake>();

        joy = GameObject.Find("MobileJoystick").GetComponent<Image>();
        menuButton = GameObject.Find("CloseMenus").GetComponent<Button>();
    }

    /// <summary>
    /// Thresholds are computed once here, so changing m_StartingHealth at runtime leaves them
    /// stale.
    /// </summary>
    void Start()
    {
        HUD.enabled = false;                    // Hide all HUD UI - except pause menu called from HUD script
        joy.enabled = false;
        menuButton.enabled = false;

        deadFlash.Stop();                       // Stop all dead particles
        playSmoke.Stop();
        playFire.Stop();
        deathFire.Stop();

        half = m_StartingHealth * 0.5f;         // Calculate our multipliers
        // With 100 health fire starts at 25.
        quarter = m_StartingHealth * 0.25f;
    }

    /// <summary>
    /// Health is reset on each enable; the HUD is revealed half a second later by SetHealthUI
    /// rather than immediately.
    /// </summary>
    void OnEnable()                                 // Setup our starting health at 100f and reactivate our UI
    {
        m_CurrentHealth = m_StartingHealth;         // Starting health
        Invoke("SetHealthUI", 0.5f);                // HUD (Air2Air/Air2Surface)
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Explosion")                                     // Explosion particles damage
        {
            hitflash.enabled = true;                                                // Control the feedback red flash seen on both HUD and World Viewport

            ApplyDamage(other.transform);                                           // ApplyDamage to player
        }


        if (other.transform.tag == "Bullet" || other.transform.tag == "Drone")      // Reaper Shot and Drone damage
        {
            hitflash.enabled = true;                                                // Control the feedback red flash seen on both HUD and World Viewport

            ApplyDamage(other.transform);

            Destroy(other.gameObject);                                              // Destroy damage if shot
        }

        // Enemy contact takes a fraction of starting health rather than projectile damage; dmgMult
        // 0.5 removes 50 of 100 health. Every Enemy collider needs a PlayerDamageMultiplier or
        // this throws.
        if (other.transform.tag == "Enemy")                                         // Enemy collison only - cannot destrot drone or reaper shots like bullet or drone hits
        {
            float dm = other.GetComponent<PlayerDamageMultiplier>().dmgMult;        // Get our enemy multipler from the current enemy damage multiplier script

            hitflash.enabled = true;                                                // Control the feedback red flash seen on both HUD and World Viewport

            m_CurrentHealth -= m_StartingHealth * dm;

            SetHealthUI();                                                          // Update UI

            // The static flag stays set for the whole session and across scenes, since nothing
            // shown resets it.
            kamikadze = true;                                                       // Achieve Kamikadze mode - school of thought, kamikadze mode kills the player on enemy impact

            // Enemy impact skips OnDeath and goes straight to DeadExplode, so there is no spin-out
            // fall in this case.
            if (m_CurrentHealth <= 0f)                                              // Check the health from our multiplier based on starting health
            {
                DeadExplode();                                                      // Dead Explode
            }
        }

        // Ground or Plane contact always destroys the player at once, whatever health remains.
        if (other.tag == "Ground" || other.tag == "Plane")                           // Player has died - deactive Player and spawn explosion
        {
            DeadExplode();
        }

        if (other.transform.tag == "Win")                                           // End a level and spawn the win screen
        {
            Win.Win();
        }
    }

    /// <summary>
    /// The hitting object must carry a ProjectileBase, otherwise reading Damage throws.
    /// </summary>
    void ApplyDamage(Transform other)
    {
        damaged = true;                                                             // ScreeenFlash

        ProjectileBase pb = other.transform.GetComponent<ProjectileBase>();

        m_CurrentHealth -= pb.Damage;                                               // Apply the accurate damage, not multiplier - descides on Deck of cards what enemy does to us

        SetHealthUI();                                                              // Update the UI

        if (m_CurrentHealth <= half)                                                // Smoke
        {
            playSmoke.Play();
        }

        if (m_CurrentHealth <= quarter)                                             // Fire
        {
            playFire.Play();
        }

        // Flash only plays in a narrow band: with 100 health that is between about 20.8 and 25.
        if (m_CurrentHealth <= quarter && m_CurrentHealth >= quarter/1.2f)          // Flash - only play from the db roll at a fixed point, give or take
        {
            flash.Play();
        }

        // OnDeath can run again if another hit lands during the two second fall, which re-queues
        // the explosion.
        if (m_CurrentHealth <= 0f)                                                  // Dead
        {
            OnDeath();
        }
    }

    /// <summary>
    /// Also re-shows the HUD, joystick and menu button, so calling it after death brings them back.
    /// </summary>
    void SetHealthUI()                                                              // UI
    {
        HUD.enabled = true;
        joy.enabled = true;
        menuButton.enabled = true;

        m_Slider.value = m_CurrentHealth;
        // The lerp factor is health over starting health; at 50 of 100 the colour is halfway
        // between the two.
        m_FillImage.color = Color.Lerp(m_ZeroHealthColor, m_FullHealthColor, m_CurrentHealth / m_StartingHealth);
    }

    void Update()
    {
        m_Slider.value = m_CurrentHealth;                                                                       // Update the health slider value
        m_FillImage.color = Color.Lerp(m_ZeroHealthColor, m_FullHealthColor, m_CurrentHealth / m_StartingHealth); // Update the colour of the Fill Image in the UI

        if(m_CurrentHealth > half)                                                                              // Stop smoke over 50% health
        {
            playSmoke.Stop();
        }

        if(m_CurrentHealth > quarter)                                                                           // Stop fire over 25% health
        {
            playFire.Stop();
        }

        // Clamping happens after the slider was set this frame, so an overfilled value shows for
        // one frame.
        if(m_CurrentHealth > m_StartingHealth)                                                                  // Always stop the health from over filling on constant body/gear/repair collisions
        {
            m_CurrentHealth = m_StartingHealth;
        }

        // damaged is cleared each frame, so a hit shows the full flash colour for one frame, then
        // it eases toward clear.
        if (damaged)                                                                                            // If damaged..
        {
            damageImage.color = flashColour;                                                                    // .. set screeen flash on
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);        // Turn flash off
        }
        
        damaged = false;                                                                                        // Disable flash constantly



        if (m_dead)                                                                                             // If dead, spin out of control, but allow for controls to stay on aircraft to simulate control loss but air ship being out of control
        {                                                                                                       // Control how fast the aircraft will spin velocity
            // Spin speed keeps climbing by 100 degrees per second each second while dead, giving
            // an accelerating spin.
            DeadSpinSpeed += 100 * Time.deltaTime;                                                              

            transform.Rotate(Vector3.up, DeadSpinSpeed * Time.deltaTime);                           // Torque on Y axis

            // Forward scroll decelerates at 3 units per second per second; scroll is disabled once
            // it reaches zero so it never runs backwards.
            scroll.ForwardSpeed -= 3 * Time.deltaTime;                                              // Slow foward velocity until stops

            if (scroll.ForwardSpeed <= 0)
            {
                scroll.enabled = false;
            }

            DeadMove();                                                                             // Control our loss of control or Dead Move calculation 
        }
    }

    /// <summary>
    /// Puts the aircraft into a two second uncontrolled fall before DeadExplode destroys it.
    /// </summary>
    void OnDeath()                                                                                  // Dead, deactivate HUD/Canvas, explode, disable shooting. enable rigidbody dynamic movement so frigged off he falls to the ground
    {
        m_dead = true;

        HUD.enabled = false;
        joy.enabled = false;
        menu.enabled = false;
        menuButton.enabled = false;

        deadFlash.Play();

        pm.enabled = false;
        camAim.enabled = false;

        shooting.DisableShooting();

        // Switching off kinematic hands the aircraft to physics so gravity pulls it down.
        rb.isKinematic = false;
        rb.detectCollisions = true;
        shellsR.Stop();
        shellsL.Stop();

        deathFire.Play();

        // Only the ParticleSystem components are destroyed here, not their GameObjects.
        Destroy(flash);
        Destroy(deadExp);

        hitflash.hitColor = Color.black;

        Invoke("DeadExplode", 2f);
        Invoke("DeadFlash", 2f);
    }

    public void DeadExplode()                                                                                   // Game Over Screen canvas, turn off cc script, eplosion, turn off particles
    {
        GameOver.Failed();

        // Toggling off and on re-runs the shake component's enable logic so the shake restarts
        // even if it was already running.
        explShake.enabled = false;
        explShake.enabled = true;

        m_ExplosionParticles = Instantiate(m_ExplosionPrefab).GetComponent<ParticleSystem>();                   // Spawns the explosion at the current position
        m_ExplosionParticles.transform.position = transform.position;

        // Destroying the aircraft cancels its own pending Invoke calls, so DeadFlash queued for
        // the same time may not run.
        Destroy(gameObject);                                                                                    // Destroy Aircraft
    }

    void DeadMove()                                                                                             // Dead move calculation variables
    {
        velocity.x += Input.GetAxis("Horizontal") * DeadMoveSpeed * Time.deltaTime;
        velocity.z += Input.GetAxis("Vertical") * DeadMoveSpeed * Time.deltaTime;

        // Subtracting means input moves the aircraft opposite to the axis direction, matching
        // PlayerMovement.
        transform.position -= velocity;
        // With friction 0.2 each frame keeps only a fifth of the velocity, so the drift stops
        // almost at once.
        velocity *= friction;
    }

    void DeadFlash()                                                                                            // Pause Exfect
    {
        deadFlash.Pause();
    }
}
