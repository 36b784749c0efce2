using UnityEngine;

/// <summary>
/// Slides its screen into restPosition once enabled. Time is stopped soon after, so it moves on
/// fixedDeltaTime, which timeScale does not change.
/// </summary>
public class MoveScreens : MonoBehaviour
{
    public Vector3 restPosition;
    public float speed = 1000f;

    void Update()
    {
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, restPosition, speed * Time.fixedDeltaTime);
    }
}
