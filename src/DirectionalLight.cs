/*
 * Each frame raises the Light's intensity by intensityTimer per second and clamps it to
 * StopIntensity once it reaches or passes that value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DirectionalLight : MonoBehaviour {

	Light dirlight;
	public float intensityTimer;
	public float StopIntensity;

	void Start () {
		dirlight = GetComponent<Light>();
	}

	void Update () {
		dirlight.intensity = dirlight.intensity + intensityTimer * Time.deltaTime;

		if (dirlight.intensity >= StopIntensity)
		{
			dirlight.intensity = StopIntensity;
		}
	}

}
