/*
 * Drives a pickup that spins, lifts, bobs and expires, and applies a reward to the helicopter on
 * contact. Awake caches components from the object named PlayerHeli. OnTriggerEnter picks the
 * reward from this pickup's own tag, sets the flash colour and destroys the pickup. Update moves
 * it and counts Lifetime down. OnDestroy then spawns ExplosivePrefab at its position whether it
 * was collected or timed out, but not while the application quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerupManager : MonoBehaviour
{

	public float Lifetime;
	public float hopSpeed;
	public Vector3 RotSpeed;
	public float liftSpeed = 15f;
	/// <summary>
	/// Amounts added by the missile, airstrike and shield pickups; the score and health pickups use
	/// fixed values instead.
	/// </summary>
	public int addMissiles = 20, addAirstrike = 1, addSheild = 1;
	/// <summary>
	/// Set in OnApplicationQuit so that OnDestroy does not spawn an explosion during shutdown.
	/// </summary>
	private bool apQuit;
	
	private PowerupHitFlash hitFlash;
	private PlayerMissiles pm;
	private PlayerSuperRocket psr;
	private PlayerHealth ph;
	private PlayerSheild ps;
	public GameObject ExplosivePrefab;
	public ParticleSystem particles;
	

	void Awake()
	{
		hitFlash = GameObject.Find("PlayerHeli").GetComponent <PowerupHitFlash>();
		pm = GameObject.Find("PlayerHeli").GetComponent <PlayerMissiles>();
		psr = GameObject.Find("PlayerHeli").GetComponent <PlayerSuperRocket>();
		ph = GameObject.Find("PlayerHeli").GetComponent <PlayerHealth>();
		ps = GameObject.Find("PlayerHeli").GetComponent <PlayerSheild>();
    }

	void OnTriggerEnter (Collider player)
	{
		// Rewards apply only when PlayerHeli has a PowerupHitFlash, the entering collider is
		// tagged Player and the player is not dead.
		if (hitFlash != null)
		{
			if (player.tag == "Player" && ph.m_dead == false)
			{
				if (gameObject.tag == "Add10000")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = new Color (1f, 0.1f, 0f, 1f);
					ScoreManager.score = ScoreManager.score + 10000;
					Destroy(gameObject);
				}

				if (gameObject.tag == "Add5k")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = new Color (1f, 0.135f, 0.5f, 1f);
					ScoreManager.score = ScoreManager.score + 5000;
					Destroy(gameObject);
				}

				if (gameObject.tag == "AddMissiles")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = Color.cyan;
					pm.amount = pm.amount + addMissiles;
					Destroy(gameObject);
				}
				
				if (gameObject.tag == "AddAirstrike")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = Color.yellow;
					psr.amount = psr.amount + addAirstrike;
					Destroy(gameObject);
				}

				if (gameObject.tag == "AddHealth")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = Color.green;
					// Heals by half the starting health: with a starting health of 100 and a
					// current health of 70, the result is 120.
					ph.m_CurrentHealth = ph.m_CurrentHealth + (ph.m_StartingHealth / 2);
					Destroy(gameObject);
				}

				if (gameObject.tag == "AddSheild")
				{
					hitFlash.enabled = true;
					hitFlash.hitColor = new Color (1f, 0.25f, 0f, 1f);ps.amount = ps.amount + addSheild;
					Destroy(gameObject);
				}
			}
		}
	}

	void Update ()
	{
		transform.Rotate(RotSpeed * Time.deltaTime);
		transform.Translate(0, liftSpeed * Time.deltaTime, 0);

		// At or above y = 0 the height is replaced by PingPong of time, so the pickup bobs between
		// 0 and hopSpeed, and the lift translation only matters while it is below zero.
		if (transform.position.y >= 0f)
			{
				transform.position = new Vector3(transform.position.x, Mathf.PingPong(Time.time, hopSpeed), transform.position.z);
			}

		Lifetime = Lifetime - Time.deltaTime;
		if(Lifetime <= 0){
			// destroy this object:
			Destroy(gameObject);
		}
	}

	void OnApplicationQuit()
	{
		apQuit = true;
	}

	void OnDestroy()
	{
		if (!apQuit)
		{
		if (ExplosivePrefab != null) {
			GameObject ExplosionInstance = Instantiate(ExplosivePrefab, transform.position, Quaternion.identity);
			// The explosion lives for the main duration of the particles field, not for that of
			// the spawned instance's own system.
			Destroy (ExplosionInstance.gameObject, particles.main.duration);
			}
		}
	}


}
