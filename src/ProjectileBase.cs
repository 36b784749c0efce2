using UnityEngine;

/// <summary>
/// Shared fields for projectiles; Target may be null, and subclasses check for it.
/// </summary>
public class ProjectileBase : MonoBehaviour
{
    public float Speed;
    public Transform Target;
    public float Damage = 1f;
}
