using UnityEngine;

/// <summary>
/// The emission flash of a unit that was hit: the same fading flash as a pick-up's, switched on by
/// PlayerHealth and f_EnemyHealth on each hit.
/// </summary>
[System.Serializable]
public class HitFlash : PowerupHitFlash
{
}
