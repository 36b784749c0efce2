using UnityEngine;

// Control manual ballistic shooting - default
[System.Serializable]
public class PlayerBullets : MonoBehaviour
{
    public GameObject shot;             // Reaper shot
    public Transform[] shotSpawn;       // Reaper medium barrels

    public float fireRate;              // Firing delay
    private float nextFire;             // Updated firing delay

    private ParticleSystem flashR;      // Right barrel particles
    private ParticleSystem flashL;      // Left barrel particles
    private ParticleSystem flashF;      // Gun barrel particles - all combined in single empty object

    private AudioSource ShotSound;      // Mission audio shot of shot fired

    private void Awake()
    {
        flashR = transform.Find("Muzzles/MuzzleFlashR").GetComponent<ParticleSystem>();
        flashL = transform.Find("Muzzles/MuzzleFlashL").GetComponent<ParticleSystem>();
        flashF = transform.Find("Muzzles/MuzzleFlashF").GetComponent<ParticleSystem>();

        ShotSound = flashF.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Fire1 counts as held either as a button or as a negative axis value, so triggers mapped to
    /// the axis also fire.
    /// </summary>
    void Update()
    {
        // Is the fire button being pressed? If delay allows...
        if (Input.GetButton("Fire1") || Input.GetAxis("Fire1") < 0)
        {
            // nextFire starts at 0, so the first press fires at once; after that shots are spaced
            // by fireRate seconds.
            if (Time.time > nextFire)
            {   // ..spawn the shot and the effect
                // One shot per spawn point, all spawned with identity rotation so they ignore
                // barrel orientation.
                for (int i = 0; i < shotSpawn.Length; i++)
                {
                    Instantiate(shot, shotSpawn[i].position, Quaternion.identity);
                }

                flashR.Play();                      // Right barrel shot and flash
                flashL.Play();                      // Left barrel shot and flash
                flashF.Play();                      // Gun barrel shot and flash

                ShotSound.Play();                   // Shot sound

                nextFire = Time.time + fireRate;    // Update next firing delay
            }
        }
    }
}
