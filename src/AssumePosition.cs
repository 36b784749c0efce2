/*
 * Every frame, copies the host object's world position onto this object and leaves its rotation
 * untouched.
 */
using UnityEngine;

public class AssumePosition : MonoBehaviour {

    public GameObject host;
	
	void Update ()
    {
        transform.position = host.transform.position;
	}
}
