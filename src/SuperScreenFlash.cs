/*
 * Awake stops the scene's "SuperRocketFlash" particle system, and Start then plays it and
 * schedules this component to disable itself 3 seconds later.
 */
using UnityEngine;

public class SuperScreenFlash : MonoBehaviour {

	void Awake()
    {
        GameObject.Find("SuperRocketFlash").GetComponent<ParticleSystem>().Stop();
    }

    void Start()
    {
        GameObject.Find("SuperRocketFlash").GetComponent<ParticleSystem>().Play();
        // Start runs only once per component, so enabling it again later does not replay the
        // flash.
        Invoke("ScriptDisable", 3f);
    }

    void ScriptDisable()
    {
        enabled = false;
    }
}
