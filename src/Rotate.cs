using UnityEngine;

/// <summary>
/// Spins its object around axis at speed degrees per second while running, adding each frame's
/// degrees to totalRotation, which SpoolFiring fires by.
/// </summary>
public class Rotate : MonoBehaviour
{
    public Vector3 axis = Vector3.up;
    public float speed = 360f;
    public bool running = true;
    public float totalRotation;

    void Update()
    {
        if (running)
        {
            float degrees = speed * Time.deltaTime;
            transform.Rotate(axis, degrees);
            totalRotation += degrees;
        }
    }
}
