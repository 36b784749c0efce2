/*
 * Every frame, turns this transform to face the target object's transform.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {

	public GameObject target;

	void Update () {
		this.transform.LookAt(target.transform);
	}
}
