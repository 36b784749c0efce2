using UnityEngine;

/// <summary>
/// Counts quick kills. f_EnemyHealth re-arms it on each kill: a kill within comboTime of the last
/// raises ComboMultiplier by one, and when the time runs out with no kill it falls back to 0.
/// </summary>
public class Combo : MonoBehaviour
{
    public static int ComboMultiplier;
    public float comboTime = 2f;

    private float timeLeft;

    void Awake()
    {
        ComboMultiplier = 0;
        enabled = false;
    }

    void OnEnable()
    {
        ComboMultiplier += 1;
        timeLeft = comboTime;
    }

    void Update()
    {
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0f)
        {
            ComboMultiplier = 0;
            enabled = false;
        }
    }
}
