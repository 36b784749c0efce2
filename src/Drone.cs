using UnityEngine;

/// <summary>
/// A drone is its own projectile: while enabled it dives at the player at Speed, and PlayerHealth
/// takes its Damage on contact.
/// </summary>
public class Drone : ProjectileBase
{
    void Start()
    {
        GameObject player = GameObject.Find("PlayerHeli");
        if (player != null)
        {
            Target = player.transform;
        }
    }

    void Update()
    {
        if (Target != null)
        {
            transform.LookAt(Target);
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
        }
    }
}
