using UnityEngine;

/// <summary>
/// While active, aims ForwardT at the nearest object tagged targetTag, leading it by its motion,
/// and fires at fireRate when within FiringAngle. A turret with SpoolFiring leaves the firing to
/// its spool.
/// </summary>
public class Turret : MonoBehaviour
{
    public bool active;
    public string targetTag = "Player";
    public Transform ForwardT;
    public GameObject projectile;
    public float fireRate = 1f;
    public float turnSpeed = 90f;
    public float FiringAngle = 10f;

    public Transform Target;
    public Vector3 projectedTarget;

    private Vector3 lastTargetPosition;
    private float nextFire;
    private SpoolFiring spool;

    void Awake()
    {
        spool = GetComponent<SpoolFiring>();
    }

    void Update()
    {
        // Nothing moves while time is stopped, and the lead below divides by the frame time.
        if (!active || Time.deltaTime == 0f)
        {
            return;
        }

        Transform previous = Target;
        Target = null;
        float distance = Mathf.Infinity;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(targetTag))
        {
            float curDistance = (go.transform.position - ForwardT.position).sqrMagnitude;
            if (curDistance < distance)
            {
                Target = go.transform;
                distance = curDistance;
            }
        }
        if (Target == null)
        {
            return;
        }

        // Leads the target by its speed over the time the shot takes to reach it.
        Vector3 velocity = Target == previous ? (Target.position - lastTargetPosition) / Time.deltaTime : Vector3.zero;
        lastTargetPosition = Target.position;
        float flightTime = Mathf.Sqrt(distance) / projectile.GetComponent<ProjectileBase>().Speed;
        projectedTarget = Target.position + velocity * flightTime;

        ForwardT.rotation = Quaternion.RotateTowards(ForwardT.rotation, Quaternion.LookRotation(projectedTarget - ForwardT.position), turnSpeed * Time.deltaTime);

        if (spool == null && Time.time > nextFire && Vector3.Angle(ForwardT.forward, projectedTarget - ForwardT.position) <= FiringAngle)
        {
            FireProjectile();
            nextFire = Time.time + fireRate;
        }
    }

    public void FireProjectile()
    {
        GameObject shot = Instantiate(projectile, ForwardT.position, ForwardT.rotation);
        shot.GetComponent<ProjectileBase>().Target = Target;
    }
}
