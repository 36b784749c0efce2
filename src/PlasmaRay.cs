using UnityEngine;

/// <summary>
/// Fires a hitscan ray every timeBetweenBullets seconds with no input, damaging EnemyHealth
/// directly and drawing the beam as a line.
/// </summary>
public class PlasmaRay : MonoBehaviour
{
    public int damagePerShot = 20;                  // The damage inflicted by each bullet.
    public float timeBetweenBullets = 0.15f;        // The time between each shot.
    public float range = 100f;                      // The distance the gun can fire.
    Ray shootRay = new Ray();                       // A ray from the gun end forwards.
    RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
    int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.
    ParticleSystem gunParticles;                    // Reference to the particle system.
    LineRenderer gunLine;                           // Reference to the line renderer.
    AudioSource gunAudio;                           // Reference to the audio source.
    Light gunLight;                                 // Reference to the light component.
    float effectsDisplayTime = 0.2f;                // The proportion of the timeBetweenBullets that the effects will display for.

    /// <summary>
    /// Seconds since the last shot; it starts at zero, so the first shot comes one interval after
    /// the object wakes.
    /// </summary>
    float timer;
    void Awake()
    {

        shootableMask = LayerMask.GetMask("Shootable");
        gunLine = GetComponent<LineRenderer>();
    }


    void Update()
    {
        timer += Time.deltaTime;
        

        // At a time scale of zero nothing fires; deltaTime is then zero too, so the timer also
        // stops.
        if (timer >= timeBetweenBullets && Time.timeScale != 0)
        {
                Shoot();
        }
    }

    void Shoot()
    {
        // Any overshoot is discarded: with a 0.15 interval and a frame ending at 0.17, the next
        // shot still waits a full 0.15.
        timer = 0f;

        // Enable the line renderer and set it's first position to be the end of the gun.
        gunLine.enabled = true;
        gunLine.SetPosition(0, transform.position);

        // Set the shootRay so that it starts at the end of the gun and points forward from the barrel.
        shootRay.origin = transform.position;
        shootRay.direction = transform.forward;

        // Perform the raycast against gameobjects on the shootable layer and if it hits something...
        if (Physics.Raycast(shootRay, out shootHit, range, shootableMask))
        {
            // Try and find an EnemyHealth script on the gameobject hit.
            f_EnemyHealth enemyHealth = shootHit.collider.GetComponent<f_EnemyHealth>();

            // If the EnemyHealth component exist...
            if (enemyHealth != null)
            {
                // ... the enemy should take damage.
                enemyHealth.m_CurrentHealth -= damagePerShot;
            }

            // Set the second position of the line renderer to the point the raycast hit.
            gunLine.SetPosition(1, shootHit.point);
        }
        // If the raycast didn't hit anything on the shootable layer...
        else
        {
            // ... set the second position of the line renderer to the fullest extent of the gun's range.
            gunLine.SetPosition(1, shootRay.origin + shootRay.direction * range);
        }
    }
}
