using UnityEngine;

/// <summary>
/// Moves its object along direction, in its own axes, at speed while enabled.
/// </summary>
public class LinearMove : MonoBehaviour
{
    public Vector3 direction = Vector3.forward;
    public float speed = 5f;

    void Update()
    {
        transform.Translate(direction * speed * Time.deltaTime);
    }
}
