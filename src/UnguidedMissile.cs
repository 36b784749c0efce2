/*
 * A wandering missile that scales its Speed at start by a random factor. It drifts in a randomly
 * changing direction, and once Lifetime runs out it calls Explode on its MissileDeath component.
 */
using UnityEngine;

public class UnguidedMissile : ProjectileBase {

    MissileDeath md;

    Vector3 rndDir = Vector3.zero;
    public float Lifetime = 5f;

	void Start ()
    {
        // For example, a Speed of 4 becomes anything from 0.4 to 8.
        Speed *= Random.Range(0.1f, 2f);
        md = GetComponent<MissileDeath>();
	}

	void Update ()
    {
        Lifetime -= Time.deltaTime;

        if(Lifetime <= 0f)
        {
            md.Explode();
        }

        rndDir += Random.insideUnitSphere;
        // Accumulating jitter into rndDir makes the heading drift gradually rather than jump.
        rndDir.Normalize();

        // RotateTowards uses Speed as the maximum degrees per call, so turning is per frame, not
        // per second. Movement is Speed × 10 units per second.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(rndDir, transform.up), Speed);
        transform.position += transform.forward.normalized * Speed * Time.deltaTime * 10f;
    }
}
