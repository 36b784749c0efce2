/*
 * Mirrors the static Combo.ComboMultiplier into the attached Text. The Text shows as "x3" for a
 * multiplier of 3, and it stays hidden whenever the multiplier is 1 or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboDisplay : MonoBehaviour {

    Text ComboText;
	
	void Start ()
    {
        ComboText = GetComponent<Text>();
        // The Text starts hidden, so no stale text shows before the first multiplier above 1.
        ComboText.enabled = false;
	}

	void Update ()
    {
		if(Combo.ComboMultiplier > 1)
        {
            ComboText.enabled = true;
            ComboText.text = "x" + Combo.ComboMultiplier;
        }
        if(Combo.ComboMultiplier <= 1)
        {
            ComboText.enabled = false;
        }
	}
}
