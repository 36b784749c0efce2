/*
 * Fades a renderer's tint alpha by fadeSpeed per second and hides the renderer once alpha reaches
 * zero.
 */
using UnityEngine;

// Reduces laser shot decay over time
public class LaserDecay : MonoBehaviour
{
    public float fadeSpeed;
    public Color color;

    Renderer render;

    void Start()
    {
        render = GetComponent<Renderer>();
    }

    void Update()
    {
        if (color.a > 0f)
        {
            color.a -= fadeSpeed * Time.deltaTime;
        }
        // The tint is sent every frame, even after fading ends.
        render.material.SetColor("_TintColor", color);

        if (color.a <= 0f)
        {
            render.enabled = false;
        }
    }
}
