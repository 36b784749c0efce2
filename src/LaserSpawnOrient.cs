using UnityEngine;

// Orients laser shots in the right direction
public class LaserSpawnOrient : MonoBehaviour
{
    public float YAngle;

    /// <summary>
    /// Rotation is overwritten every frame, so any other rotation applied to this object is lost.
    /// </summary>
    void Update()
    {
        transform.rotation = Quaternion.Euler(0, YAngle, 0);
    }
}
