/*
 * Emissive hit flash for the shield. Enabling the component resets emission to 1. Each frame the
 * level drops by 10 per second and sets _EmissionColor to hitColor × colorMult, scaled by the
 * gamma-converted level. At 0 it disables itself.
 */
using UnityEngine;

[System.Serializable]
public class SheildHitFlash : MonoBehaviour
{
    public Color hitColor;
    public float colorMult = 5f;

    private float emission;

    private Renderer render;

    void Awake()
    {
        emission = 1f;
        render = GetComponent<Renderer>();
        // Starts disabled until a hit enables it.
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
        // Dropping from 1 at 10 per second, the flash is over in about 0.1 s.
        emission -= Time.deltaTime * 10f;
        Color baseColor = hitColor * colorMult;

        Color finalColor = baseColor * Mathf.LinearToGammaSpace(emission);
        render.material.SetColor("_EmissionColor", finalColor);
    }
}
