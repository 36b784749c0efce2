/*
 * Keeps a unit dormant until it touches an "Activate" trigger, then each frame switches on
 * whichever Turret, Turret2 and Drone it has and tags it "Enemy"; while inactive those are
 * switched off and it is tagged "Untagged". A "Destroy" trigger removes the unit only when it is
 * tagged "Enemy" or "Drone".
 */
using UnityEngine;

[System.Serializable]
public class UnitOnScreen : MonoBehaviour
{
	public bool active;
	Turret turret;
	Turret2 turret2;
	LinearMove linmov;
	FlyingEnemyMovement fem;
	Drone drone;
	Rotate BossRot;
	Transform[] transforms;
	void Awake()
	{
		turret = GetComponent<Turret>();
		turret2 = GetComponent<Turret2>();
		drone = GetComponent<Drone>();
		transforms = GetComponents<Transform>();
		linmov = GetComponent<LinearMove>();
		fem = GetComponent<FlyingEnemyMovement>();
		// Every unit looks up the same FinalBoss Rotate, but only an object named "BOSS" enables
		// it.
		BossRot = GameObject.Find("FinalBoss").GetComponent<Rotate>();
	}
	// Use this for initialization
	void Start () 
	{
		active = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(active)
		{
			if(turret!=null)
			{
				turret.active = true;
			}
			if(drone!=null)
			{
				drone.enabled = true;
			}
			if(turret2!=null)
			{
				turret2.active = true;
			}
			foreach(Transform unitTransform in transforms)
			{
				// Drone-tagged objects keep their tag, so the "Drone" branch of the Destroy check
				// still matches them.
				if(unitTransform.tag!="Drone")
				{
					unitTransform.tag = "Enemy";
				}
			}
		}else
		{
			if(turret!=null)
			{
				turret.active = false;
			}
			if(drone!=null)
			{
				drone.enabled = false;
			}
			if(turret2!=null)
			{
				turret2.active = false;
			}
			foreach(Transform unitTransform in transforms)
			{
				if(unitTransform.tag!="Drone")
				{
					unitTransform.tag = "Untagged";
				}
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "Activate")
		{
			active = true;
		}
		if(tag == "Enemy" && other.tag == "Destroy" || tag == "Drone" && other.tag == "Destroy")
		{
			active = false;
			Destroy(gameObject);
		}
		// Movement is enabled on any trigger entry while active, not only the activating one, and
		// nothing here turns it off again.
		if(linmov != null && active == true)
		{
			linmov.enabled = true;
		}
		if(fem != null && active == true)
		{
			fem.enabled = true;
		}
		if(BossRot != null && active == true && name == "BOSS")
		{
			BossRot.enabled = true;
		}
	}
}
