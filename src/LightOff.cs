/*
 * Enables the Light at Start, then lowers its intensity by dimmValue per second and disables the
 * Light once intensity reaches zero.
 */
using UnityEngine;

public class LightOff : MonoBehaviour
{
	Light ProjectileLight;
	public float dimmValue;

	void Start ()
	{
		ProjectileLight = GetComponent<Light>();
		ProjectileLight.enabled = true;
	}
	
	void Update ()
	{
       	ProjectileLight.intensity = ProjectileLight.intensity - dimmValue * Time.deltaTime;
        if (ProjectileLight.intensity <= 0)
        ProjectileLight.enabled = false;
	}
}
