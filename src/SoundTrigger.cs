/*
 * Plays this object's sound when an Enemy enters, and plays the entering object's own sound when
 * it is a Plane.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Enemy")
			GetComponent<AudioSource>().Play();

		if (other.tag == "Plane")
			other.GetComponent<AudioSource>().Play();
	}
}
