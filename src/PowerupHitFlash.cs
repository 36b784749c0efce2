/*
 * Plays a short emissive flash whenever the component is enabled. OnEnable resets emission to 1.
 * Each frame Hit lowers it by 3 per second and writes hitColor × colorMult, scaled by the
 * gamma-converted level, into _EmissionColor. At 0 the component disables itself.
 */
using UnityEngine;

[System.Serializable]
public class PowerupHitFlash : MonoBehaviour
{
    public Color hitColor;
    public float colorMult = 5f;

    private float emission;

    private Renderer render;

    void Awake()
    {
        emission = 1f;
        render = GetComponent<Renderer>();
        // Starts disabled, so a flash runs only when another script enables the component.
        enabled = false;
    }

    void OnEnable()
    {
        emission = 1f;
    }

    void Update()
    {
        Hit();

        if (emission <= 0f)
        {
            emission = 0f;
            enabled = false;
        }
    }

    public void Hit()
    {
        // At 3 per second, emission falls from 1 to 0 in about a third of a second.
        emission -= Time.deltaTime * 3f;
        Color baseColor = hitColor * colorMult;

        Color finalColor = baseColor * Mathf.LinearToGammaSpace(emission);
        render.material.SetColor("_EmissionColor", finalColor);
    }
}
