/*
 * A homing projectile that picks the nearest object tagged targetTag at start, and again on any
 * frame with no Target. It turns smoothly toward that target while moving forward at Speed.
 * Lifetime counts down every frame, and at zero the trails are detached and the missile destroys
 * itself. OnDestroy then spawns ExplosivePrefab, unless the application is quitting. Trails are
 * unparented before destruction so that they can finish their particles for their own duration.
 */
using UnityEngine;

public class HomingMissile : ProjectileBase {

    Quaternion smoothRotation;

    public string targetTag;

    public ParticleSystem[] trail;
    public GameObject ExplosivePrefab;
    public ParticleSystem explosion;

    public float rotationSpeed = 5;
    public float Lifetime = 2f;

    void Start()
    {
        FindClosestEnemy();
    }

    void Update()
    {
        if (Target != null)
        {
            smoothRotation = Quaternion.LookRotation(Target.transform.position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, smoothRotation, rotationSpeed * Time.deltaTime);
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
            // Lifetime shrinks by the elapsed time every frame, so every call scheduled here lands
            // about 0.05 s before the missile expires and snaps its facing straight at the target.
            Invoke("Homing", Lifetime - 0.05f);
        }

        if (Target == null)
        {
            FindClosestEnemy();
            // With no target, it keeps turning toward the last computed heading at half the normal
            // rate.
            transform.rotation = Quaternion.Slerp(transform.rotation, smoothRotation, rotationSpeed/2 * Time.deltaTime);
            transform.Translate(Vector3.forward * Speed * Time.deltaTime);
        }

        Lifetime -= Time.deltaTime;

        if (Lifetime <= 0f)
        {
            TrailDestroy();
            Destroy(gameObject);
        }
    }

    GameObject FindClosestEnemy()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(targetTag);
        GameObject closest = null;
        // Squared distances are compared, which avoids square roots and keeps the same ordering.
        // Target is overwritten on each closer find, so it ends on the nearest object; if no
        // object carries the tag, Target is left as it was.
        float distance = Mathf.Infinity;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - transform.position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
                Target = go.transform;
            }
        }
        return closest;
    }

    void Homing()
    {
        transform.LookAt(Target);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag != "Player")
        {
            TrailDestroy();
        }
    }

    void TrailDestroy()
    {
        for(int i = 0; i < trail.Length; i++)
        {
            trail[i].transform.parent = null;
            // Each detached trail lives on for its particle duration after the missile is gone.
            Destroy(trail[i].transform.gameObject, trail[i].main.duration);
        }
    }

    bool apQuit;
    /// <summary>
    /// OnDestroy also runs when the game shuts down, so this flag stops explosions from being
    /// spawned during quit.
    /// </summary>
    void OnApplicationQuit()
    {
        apQuit = true;
    }
    void OnDestroy()
    {
        if (!apQuit)
        {
            GameObject explo = Instantiate(ExplosivePrefab, transform.position, Quaternion.identity);
            // The spawned explosion is removed after the duration of the referenced explosion
            // particle system.
            Destroy(explo.gameObject, explosion.main.duration);
        }
    }
}
