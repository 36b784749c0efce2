using UnityEngine;

/// <summary>
/// The plain turret: while active, fires its projectile from its muzzle every fireRate seconds.
/// </summary>
public class Turret2 : MonoBehaviour
{
    public bool active;
    public GameObject projectile;
    public Transform muzzle;
    public float fireRate = 2f;

    private float nextFire;

    void Update()
    {
        if (active && Time.time > nextFire)
        {
            Instantiate(projectile, muzzle.position, muzzle.rotation);
            nextFire = Time.time + fireRate;
        }
    }
}
