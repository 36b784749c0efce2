/*
 * Destroys its GameObject once Lifetime, counted down by frame time from one second by default,
 * reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class InstanceLifetime : MonoBehaviour {

	public float Lifetime = 1;

	void Update ()
	{
		Lifetime = Lifetime - Time.deltaTime;
		if(Lifetime <= 0){
			// destroy this object:
			Destroy(gameObject);
		}
	}
}
