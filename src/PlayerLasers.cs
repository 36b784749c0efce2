using UnityEngine;

// Control all laser firing - aux
public class PlayerLasers : MonoBehaviour
{
    public bool active;             // Is active
    public GameObject laser;        // Laser object prefab for control shot
    public Transform[] laserSpawn;  // Spawns from both medium guns on Reaper
    public float fireRate;          // Delay fire control

    public AudioSource ShotSound;   // Mission Shot Of Laser Fire

    private ParticleSystem flashR;  // Right muzzle flash
    private ParticleSystem flashL;  // Left muzzle flash
    private float nextFire;         // Update our delay time

    private void Awake()
    {
        flashR = transform.Find("Muzzles/LaserFlashR").GetComponent<ParticleSystem>();
        flashL = transform.Find("Muzzles/LaserFlashL").GetComponent<ParticleSystem>();
    }

    void Update()
    {
        if (active)
        {
            Laser();
        }
    }

    /// <summary>
    /// Needs laserSpawn entries and both LaserFlash children; a fireRate of 0 disables firing
    /// entirely.
    /// </summary>
    void Laser()
    {
        // Is the fire button being pressed? If delay allows...

        if (Input.GetButton("Fire1") || Input.GetAxis("Fire1") < 0)
        {
            if (Time.time > nextFire && fireRate != 0)
            {   // ..spawn the shot and the effect

                for (int i = 0; i < laserSpawn.Length; i++)
                {

                    // Lasers take the spawn point rotation, unlike ballistic shots.
                    Instantiate(laser, laserSpawn[i].position, laserSpawn[i].rotation);
                }

                flashR.Play();                      // Right barrel flash
                flashL.Play();                      // Left barrel flash

                nextFire = Time.time + fireRate;    // Update next firing delay

                if (ShotSound != null)              // If shot happens, shot it
                {
                    ShotSound.Play();
                }
            }
        }
    }
}
