using UnityEngine;

/// <summary>
/// Shakes this camera for shakeTime seconds once enabled, then puts it back and switches itself
/// off. Disabling and enabling it again restarts the shake.
/// </summary>
public class ExplodeShake : MonoBehaviour
{
    public float shakeTime = 0.5f;
    public float magnitude = 0.3f;

    private Vector3 restPosition;
    private float timeLeft;

    void Awake()
    {
        restPosition = transform.localPosition;
        enabled = false;
    }

    void OnEnable()
    {
        timeLeft = shakeTime;
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        transform.localPosition = restPosition + Random.insideUnitSphere * magnitude;

        if (timeLeft <= 0f)
        {
            enabled = false;
        }
    }

    void OnDisable()
    {
        transform.localPosition = restPosition;
    }
}
