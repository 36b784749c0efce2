/*
 * Each frame, while the slider named AudioSlider sits at exactly -8, presses this object's Button
 * by invoking its onClick listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioTouchButtonsPersistance : MonoBehaviour
{
	private Slider aud;

	void Awake ()
	{
		aud = GameObject.Find("AudioSlider").GetComponent <Slider>();
	}

    void Update ()
    {
		if (aud.value == -8)
        {
			GetComponent<Button>().onClick.Invoke();
        }
    }
}
