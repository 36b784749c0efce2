/*
 * Stops the attached particle system on any frame where Fire1 is released or the Fire1 axis reads
 * zero. This script never plays it again.
 */
using UnityEngine;

public class StopShells : MonoBehaviour
{

    private ParticleSystem shells;

    void Awake()
    {
        shells = GetComponent<ParticleSystem>();
        enabled = true;
    }

    void Update()
    {
        if (Input.GetButtonUp("Fire1") || Input.GetAxis("Fire1") == 0)
            shells.Stop();
    }

}
