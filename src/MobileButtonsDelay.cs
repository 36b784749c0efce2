/*
 * Shows this object's Image delay seconds after Start, two by default, by invoking Delay once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileButtonsDelay : MonoBehaviour {

	public float delay = 2f;

	void Start () 
	{
		Invoke ("Delay", delay);
	}

	void Delay()
	{	
		GetComponent<Image>().enabled = true;
	}
}
