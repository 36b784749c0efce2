/*
 * Turns on this object's Light delay seconds after Start through a deferred Invoke.
 */
using UnityEngine;

public class LightEnabled : MonoBehaviour
{
	public float delay;

	void Start ()
	{
		Invoke("Enable", delay);
	}

	void Enable()
	{
		GetComponent<Light>().enabled = true;
	}
}
