using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerSheild : MonoBehaviour                                   // Shield or thrusters button
{
    public float sheildTimer;                                               // Delay before shield turns off and back on again, time it can play for - delatTime
    public float speedUp;                                                   // Speed aircraft amplifies for duration of shield
    public int amount;                                                      // Amount of aircraft can be deployed - max 5

    public bool active;                                                     // Is active?
    bool inAction;                                                          // Is occuring in-game?
    float sheildTime;                                                       // Delta Time Delay
    Renderer sheildRenderer;                                                // Give our shield a visible shield on the aritcraft
    CapsuleCollider sheildCollider;                                         // The collider that resets or players and enemies off thier paths                                                             
    CapsuleCollider playerCollider;                                         // Player collider needs deactivating or the aircraft will resoon
    PlayerMovement playerMovement;                                          // Player movement is related to the aircraft speed variable
    public AudioSource SheildSound;                                         // Mission "Sheild On" sound
    public AudioSource SheildSoundOff;                                      // Mission "Shield Off" sound
    Image iconColor;                                                        // Change shield icon colour when used

    CameraAim camaim;                                                       // Camera sensitivity

    Button ps;                                                              // Player SHield icon, deactivate when 0, call Start Shield when 1 >

    /// <summary>
    /// Expects a child named Sheild with a Renderer and CapsuleCollider, plus a CapsuleCollider on
    /// this object.
    /// </summary>
    void Awake()
    {
        iconColor = GameObject.Find("PlayerSheildIcon").GetComponent<Image>();
        ps = GameObject.Find("PlayerSheildIcon").GetComponent<Button>();

        camaim = GameObject.Find("CameraAim").GetComponent<CameraAim>();

        sheildRenderer = transform.Find("Sheild").GetComponent<Renderer>();
        sheildCollider = transform.Find("Sheild").GetComponent<CapsuleCollider>();
        playerMovement = GetComponent<PlayerMovement>();
        playerCollider = GetComponent<CapsuleCollider>();
    }

    void Start()
    {
        sheildRenderer.enabled = false;                                         // Set inactive at start
        sheildCollider.enabled = false;
        sheildTime = sheildTimer;
        Inactive();
    }

    void Update()
    {
        // Active stays true until Inactive runs, so the sound, like the charge below, is started
        // only on the first frame.
        if (active)
        {
            inAction = true;

            if(SheildSound != null && sheildTime == sheildTimer)                //If shield launch audio active, play
            {
                SheildSound.Play();
            }
            
            playerCollider.enabled = false;                                     // Turn player collider off and shield collider on
            sheildRenderer.enabled = true;
            sheildCollider.enabled = true;

            // A charge and the camera boost are taken only while sheildTime still equals
            // sheildTimer, i.e. on the first frame before the countdown below subtracts anything.
            if (inAction && sheildTime == sheildTimer)                          // If active and at start
            {
                amount -= 1;                                                    // Remove one shield from total
                camaim.speed *= 1.333f;
            }
        }

        if (inAction)
        {
            Color fadeColor = sheildRenderer.material.GetColor("_TintColor");
            // Alpha pulses between 0 and 0.7 on global time, not from when the shield started.
            fadeColor.a = Mathf.PingPong(Time.time, 0.7f);
            sheildRenderer.material.SetColor("_TintColor", fadeColor);

            sheildTime -= Time.deltaTime;                   

            // Speed rises 2 per second and is capped at speedUp; if speedUp is below the current
            // speed it snaps down at once.
            playerMovement.speed += 2f * Time.deltaTime;                                // Increase our movement speed

            if (playerMovement.speed >= speedUp)                                        // Reset our movement speed back to normal after time has expired...
            {
                playerMovement.speed = speedUp;
            }

            if (sheildTime <= 0)                                                        // End shield properly
            {
                if (SheildSoundOff != null)                                             // If shield wind down audio active, play
                {
                    SheildSoundOff.Play();
                }

                // Speed is restored to a fixed 15, not to the value before the shield, and the
                // camera speed division mirrors the 1.333 multiply.
                Inactive();
                sheildTime = sheildTimer;

                sheildRenderer.enabled = false;                                         // ...as shield timer reaches zero (delatTime)
                sheildCollider.enabled = false;
                playerCollider.enabled = true;
                playerMovement.speed = 15;

                inAction = false;
                
                camaim.speed /= 1.333f;
            }
        }
        
        if(amount > 0)                                                                  // Deactivate shield button if 0
        {
            ps.interactable = true;
        }

        // Reaching zero forces inactive every frame, which also blocks a shield started with the
        // last charge from re-arming.
        if(amount == 0)                                                                 // Deactivate shield button if 0 and force inactive state
        {
            ps.interactable = false;
            Inactive();
        }

        // Cap applied after the zero check, so an amount over 5 is trimmed later in the same
        // frame.
        if(amount > 5)                                                                  // Limit player shield max to 5 shields available in fuel bay
        {
            amount = 5;
        }

        SheildCounter.count = amount;                                                   // UI control to show available shields
    }

    public void Active()                                                                // Activate shield from UI button in mission (from HUD)
    {
        active = true;
    }

    public void Inactive()                                                              // Deactivate shield
    {
        active = false;
    }
}
