/*
 * When the scene starts, restores normal time scale and destroys every object tagged Explosion,
 * SuperExplosion or Add5k that exists at that moment.
 */
using UnityEngine;

public class OnLevelLoadCleanUp : MonoBehaviour {

	private GameObject[] killExp;
	private GameObject[] killSupExp;
	private GameObject[] add5k;
	
	void Start () {
		Time.timeScale = 1.0f;
		killExp = GameObject.FindGameObjectsWithTag("Explosion");
		for (var i = 0 ; i < killExp.Length; i++)
		{
			// Each entry is already a GameObject, so .gameObject returns the same object.
			Destroy(killExp[i].gameObject);
		}
		killSupExp = GameObject.FindGameObjectsWithTag("SuperExplosion");
		for (var i = 0 ; i < killSupExp.Length; i++)
		{
			Destroy(killSupExp[i].gameObject);
		}
		add5k = GameObject.FindGameObjectsWithTag("Add5k");
		for (var i = 0 ; i < add5k.Length; i++)
		{
			Destroy(add5k[i].gameObject);
		}
	}
}
