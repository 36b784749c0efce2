using UnityEngine;

/// <summary>
/// Carries its children, the player among them, forward through the level at ForwardSpeed.
/// </summary>
public class Scroll : MonoBehaviour
{
    public float ForwardSpeed = 5f;

    void Update()
    {
        transform.Translate(0f, 0f, ForwardSpeed * Time.deltaTime);
    }
}
