using UnityEngine;

/// <summary>
/// The flight of a flying enemy once awake: forward at speed, weaving weaveWidth to either side.
/// </summary>
public class FlyingEnemyMovement : MonoBehaviour
{
    public float speed = 6f;
    public float weaveWidth = 3f;
    public float weaveSpeed = 2f;

    private float flightTime;

    void Update()
    {
        flightTime += Time.deltaTime;
        // The side step follows the slope of a sine, so the path weaves around the straight line.
        float side = Mathf.Cos(flightTime * weaveSpeed) * weaveWidth * weaveSpeed;
        transform.Translate(side * Time.deltaTime, 0f, speed * Time.deltaTime);
    }
}
