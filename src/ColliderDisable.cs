/*
 * Counts collLifetime down by frame time and disables the SphereCollider cached in Start once it
 * reaches zero or less.
 */
using UnityEngine;

[System.Serializable]
public class ColliderDisable : MonoBehaviour {

	public float collLifetime;
	SphereCollider coll;

	void Start ()
	{
		coll = GetComponent <SphereCollider>();
	}

	void Update ()
	{
		collLifetime = collLifetime - Time.deltaTime;
		if(collLifetime <= 0){
			// disable this object component:
			coll.enabled = false;
		}
	}
}
