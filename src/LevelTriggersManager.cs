/*
 * Turns on the LinearMove of the object named objName when the player enters this trigger; the
 * object lookup happens once in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTriggersManager : MonoBehaviour {

	private LinearMove linmove;
	public string objName;

	void Awake () {
		linmove = GameObject.Find(objName).GetComponent<LinearMove>();
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Player") {
			linmove.enabled = true;
		}
	}
}
