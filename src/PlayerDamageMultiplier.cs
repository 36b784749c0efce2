using UnityEngine;

/// <summary>
/// Data only: the share of the player's starting health that touching this enemy costs.
/// </summary>
public class PlayerDamageMultiplier : MonoBehaviour
{
    public float dmgMult = 0.5f;
}
