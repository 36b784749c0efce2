using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerMissiles : MonoBehaviour             // Missile control, activated via mission Missile Icon
{
    public GameObject missile;                          // Missile prefab per shot

    public GameObject fire;                             // Fire exhaust of missile

    public Transform spawnR;                            // Spawn position right missile launcher on Reaper

    public Transform spawnL;                            // Spawn position left missile launcher on Reaper


    public float fireRate;                              // Fire Delay or power charge

    public int amount;                                  // Amount of missiles loaded in UI Counter

    private Image iconColor;                            // Icon Image Control for reset time button UI so we can see what is going on
    public AudioSource ShotSound;                       // Shot Of Launcher Process

    private float time = 1.0f;                          // Updated delay variable
    private bool active = false;                        // Active or not
    private bool rightLaunched = false;                 // Has fired correct missile
    private Button pm;                                  // Control access button UI based off amount/missiles

    void Awake()
    {
        iconColor = GameObject.Find("PlayerMissileIcon").GetComponent<Image>();
        pm = GameObject.Find("PlayerMissileIcon").GetComponent<Button>();
    }

    /// <summary>
    /// Missiles alternate on a clock between 1 and 0: right fires at exactly 1 and the clock winds
    /// down, left fires at exactly 0 and it winds back up.
    /// </summary>
    void Update()
    {
        if (active)                                     // UI Clock that fires missiles
        {
            // The exact equality works only because the clock is clamped to exactly 1 below;
            // MissileR then nudges it to 0.99 so the wind-down can start.
            if (time == 1)                              // Clock starts at 1 (delay set)
            {
                rightLaunched = true;                   // Right Missile 1, Launch
                MissileR();
            }

            if (rightLaunched && time < 1)              // Wind down clock as it reaches 0
            {
                // Example: fireRate 2 takes about half a second to run from 0.99 to 0.
                time -= fireRate * Time.deltaTime;      // Winds down clock via value fire rate set in Editor
            }

            if (time <= 0)                              // Cease clock
            {
                time = 0;
            }

            // Reached only through the clamp above; MissileL nudges the clock to 0.01 so it does
            // not fire again next frame. With no missile left the clock waits at 0 for more.
            if (time == 0 && amount > 0)                // Clock reached time, swap to second missile
            {
                rightLaunched = false;                  // Has fired, switch from right to left
                MissileL();
            }

            if (!rightLaunched && time >= 0)
            {
                time += fireRate * Time.deltaTime;      // Winds up clock via value fire rate set in Editor
            }

            if (time >= 1)                              // Cease clock
            {
                time = 1;
            }
        }
        
        if(amount > 0)                                  // Sound On Button - anit spammable to an extent
        {
            pm.interactable = true;
        }

        // Only exactly zero disables; the left missile waits for one to be left, so amount does
        // not go below zero.
        if(amount == 0)                                 // Sound Off Button - anit spammable to an extent and deactivate fire button
        {
            pm.interactable = false;
            Inactive();
        }

        // The cap is applied after the checks above, so an amount over 60 is clamped one step late
        // but within the same frame.
        if(amount > 60)                                 // Cap amount to 60 missiles
        {
            amount = 60;
        }

        MissileCounter.count = amount;                  // Value Export so we can see missile amounts on UI - counter
    }

    void MissileR()                                     // Missile Spawn R + Fire
    {
        Instantiate(missile, spawnR.position, spawnR.rotation);
        Instantiate(fire, spawnR.position, spawnR.rotation);

        time -= 0.01f;                                  // Missile will fire every half a second as we count through our clock to 0
        amount -= 1;                                    // We firedt, take away one

        if (ShotSound != null)                          // Do we have to Launched sound set? Play Missile Launch
        {
            ShotSound.Play();
        }
    }

    void MissileL()                                     // Missile Spawn L + Fire
    {
        Instantiate(missile, spawnL.position, spawnL.rotation);
        Instantiate(fire, spawnL.position, spawnL.rotation);

        time += 0.01f;                                  // Missile will fire every half a second as we count through our clock to 0
        amount -= 1;                                    // We firedt, take away one

        if (ShotSound != null)
        {
            ShotSound.Play();
        }
    }
    
    public void Active()                                // Activate from Missile Icon Button
    {
        active = true;
    }

    public void Inactive()                              // Only via clock 0-1 or 1-0 and if 0 missiles, inactive button
    {
        active = false;
    }
}
