/*
 * Holds a public damage amount that other components can read from an explosion object.
 */
using UnityEngine;

public class ExplosionDamage : MonoBehaviour
{
    public float Damage = 1f;
}
