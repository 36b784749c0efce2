/*
 * A straight-flying bullet. Start tilts its heading by a random amount up to Inaccuracy, and
 * Update moves it forward at Speed until Lifetime expires. Trigger contacts set the public Damage
 * to zero for untagged colliders, and to the original value otherwise. Contact with anything not
 * tagged AssignedUnitTag detaches the trails. OnDestroy spawns ExplosivePrefab if one is set and
 * the game is not quitting.
 */
using UnityEngine;

public class SimpleBullet : ProjectileBase {

    [Range(0f, 1f)]
    public float Inaccuracy;
    public float Lifetime = 0.5f;
    public string AssignedUnitTag;

    public ParticleSystem[] trail;
    public GameObject ExplosivePrefab;
    public ParticleSystem explosion;

    Vector3 previousTargetPos;

    bool apQuit;
    float damage;

    void Start()
    {
        if (Target != null)
            previousTargetPos = Target.position;

        // Adds a random offset of length up to Inaccuracy to the unit forward vector, then
        // renormalises it. With Inaccuracy 0.2, the heading deviates by at most about 11.5°.
        transform.forward = (transform.forward + Random.insideUnitSphere * Random.Range(0f, Inaccuracy)).normalized;

        // Keeps the inspector damage so it can be restored after an untagged hit zeroes Damage.
        damage = Damage;
    }

    void Update()
    {
        transform.position += transform.forward * Time.deltaTime * Speed;

        Lifetime -= Time.deltaTime;

        // For example, at Speed 100 the default 0.5 s lifetime gives a range of about 50 units.
        if (Lifetime <= 0f)
        {
            TrailDestroy();
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.transform.tag == "Untagged")
        {
            Damage = 0f;
        }
        else
        {
            Damage = damage;
        }

         if (other.transform.tag != AssignedUnitTag)
         {
             TrailDestroy();
         }

    }

    void TrailDestroy()
    {
        for (int i = 0; i < trail.Length; i++)
        {
            trail[i].transform.parent = null;
            // Unparented trails survive the bullet and are destroyed after their own particle
            // duration.
            Destroy(trail[i].transform.gameObject, trail[i].main.duration);
        }
    }

    void OnApplicationQuit()
    {
        apQuit = true;
    }
    void OnDestroy()
    {
        if (!apQuit && ExplosivePrefab != null)
        {
            GameObject explo = Instantiate(ExplosivePrefab, transform.position, Quaternion.identity);
            Destroy(explo.gameObject, explosion.main.duration);
        }
        if(ExplosivePrefab == null)
        {
            Destroy(gameObject);
        }
    }
}
