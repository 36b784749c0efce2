using UnityEngine;

/// <summary>
/// Ends a missile: spawns its explosion where it is and destroys it.
/// </summary>
public class MissileDeath : MonoBehaviour
{
    public GameObject ExplosivePrefab;

    public void Explode()
    {
        Instantiate(ExplosivePrefab, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
