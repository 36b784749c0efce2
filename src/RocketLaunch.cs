/*
 * Moves a rocket along its forward axis at a speed that grows by 100 units per second every
 * second, and moves the RocketSmoke object along its own up axis by the same step. On Start it
 * enables the camera's ExplodeShake and plays the rocket's sound. When it touches a collider
 * tagged BossFight, it fails the game and mutes the helicopter's audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketLaunch : MonoBehaviour {

	public float RocketSpeed;

	private ExplodeShake explodeShake;
	private GameOverManager GameOver;
	private AudioSource chopper;
	private Transform smoke;

	void Awake ()
	{
	explodeShake = GameObject.Find ("CameraPersp").GetComponent <ExplodeShake>();
	GameOver = GameObject.Find ("GameOverCanvas").GetComponent <GameOverManager>();
	chopper = GameObject.Find ("PlayerHeli").GetComponent <AudioSource>();
		smoke = GameObject.Find("RocketSmoke").GetComponent<Transform>();
	}

	void Start()
	{
	explodeShake.enabled = true;
		GetComponent<AudioSource>().Play();
	}

	void Update ()
	{
	RocketSpeed = RocketSpeed + (100f * Time.deltaTime);
	transform.Translate (0f, 0f, RocketSpeed * Time.deltaTime);
		smoke.Translate(0f, RocketSpeed * Time.deltaTime, 0f);
		
	}

	void OnTriggerEnter (Collider other)
	{
	if (other.tag == "BossFight")
		{
			GameOver.Failed();
			chopper.mute = true;
		}
	}

	void OnDestroy ()
	{
	smoke.Translate(0f, RocketSpeed - 5f, 0f);
	}

}
