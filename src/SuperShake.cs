using UnityEngine;

/// <summary>
/// The shake when the super rocket is killed: an ExplodeShake set longer and stronger in the
/// Inspector.
/// </summary>
public class SuperShake : ExplodeShake
{
}
