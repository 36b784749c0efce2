/*
 * Fades a Text in to the target alpha and then back out. Every frame, Update schedules Fadein
 * after delayFadein and Fadeout after delayFadeout, so once each delay has passed both methods
 * effectively run every frame. The active flag orders them: Fadeout does nothing until Fadein has
 * reached the target alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAlpha : MonoBehaviour {

    public float alpha;
    public float fadeinSpeed;
    public float delayFadein;
    public float fadeoutSpeed;
    public float delayFadeout;
    public Color color;

    private Text text;
    private bool active;

    void Awake()
    {
        text = GetComponent<Text>();
        active = false;
    }

    void Update()
    {
        Invoke("Fadein", delayFadein);
        Invoke("Fadeout", delayFadeout);
    }

    void Fadein()
    {
        if(active == false)
        {
            // The color is applied before its alpha changes, so the Text shows the previous step's
            // alpha.
            text.color = color;
            // With fadeinSpeed 0.5 and alpha 1, the fade-in takes about 2 seconds.
            color.a += fadeinSpeed * Time.deltaTime;

            if (color.a >= alpha)
            {
                color.a = alpha;
                active = true;
            }
        }
    }

    void Fadeout()
    {
        if (active == true)
        {
            text.color = color;
            color.a -= fadeoutSpeed * Time.deltaTime;

            // Alpha stays clamped at 0, and active stays true, so Fadein never starts again.
            if (color.a <= 0f)
            {
                color.a = 0f;
            }
        }
    }
}
