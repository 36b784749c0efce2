/*
 * On start, makes the attached Image reject clicks on pixels whose alpha is below AlphaThreshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAlphaShape : MonoBehaviour {

    public float AlphaThreshold = 0.1f;
	
	void Start ()
    {
        gameObject.GetComponent<Image>().alphaHitTestMinimumThreshold = AlphaThreshold;
	}
}
