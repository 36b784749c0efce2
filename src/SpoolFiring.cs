/*
 * Drives a sibling Turret like a rotary gun: the Rotate spins only while the turret is active and
 * has a target, and one shot may fire each time it turns by one barrel's share of a full turn.
 */
using UnityEngine;

[RequireComponent(typeof(Turret))]
public class SpoolFiring : MonoBehaviour
{
    public Rotate rotate;
    private Turret mTurret;
    [Range(1, 2000)]
    public int numberOfBarrels = 1;

    void Start()
    {
        mTurret = this.GetComponent<Turret>();
    }
    void Update()
    {
        if(numberOfBarrels < 1)
        {
            numberOfBarrels = 1;
        }
        rotate.running = mTurret.active;
        if (mTurret.Target == null)
        {
            rotate.running = false;
        }
        // With 4 barrels the step is 90 degrees, so a totalRotation of 95 drops to 5; only one
        // step is used per frame.
        if (rotate.totalRotation > 360f/numberOfBarrels)
        {
            rotate.totalRotation -= 360f/numberOfBarrels;
            if (Vector3.Angle(mTurret.ForwardT.forward, (mTurret.projectedTarget - mTurret.ForwardT.position).normalized) <= mTurret.FiringAngle)
            {
                mTurret.FireProjectile();
            }
        }
    }
}
