/*
 * Each frame, while the slider named MusicSlider sits at exactly -8, presses this object's Button
 * by invoking its onClick listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicTouchButtonsPersistance : MonoBehaviour
{
	private Slider mus;

	void Awake ()
	{
		mus = GameObject.Find("MusicSlider").GetComponent <Slider>();
	}

    void Update ()
    {
		if (mus.value == -8)
        {
			GetComponent<Button>().onClick.Invoke();
        }
    }
}
