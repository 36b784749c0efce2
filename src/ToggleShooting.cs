/*
 * Switches the player's shield, super rocket, bullets, missiles, plasma and lasers on or off
 * together; WinManager uses DisableShooting on a win. Awake caches these components from this
 * object and the two muzzle flash particle systems under Muzzles, so both methods depend on Awake
 * having run.
 */
using UnityEngine;

public class ToggleShooting : MonoBehaviour
{
	PlayerSheild psheild;
	PlayerSuperRocket psurock;
	PlayerBullets pbull;
	PlayerMissiles pmiss;
	PlayerPlasma ppla;
	PlayerLasers plas;
	ParticleSystem flashR, flashL;

	void Awake()
	{
		psheild = GetComponent<PlayerSheild> ();
		psurock = GetComponent <PlayerSuperRocket>();
		pbull = GetComponent <PlayerBullets> ();
		pmiss = GetComponent <PlayerMissiles> ();
		ppla = GetComponent <PlayerPlasma>();
		plas = GetComponent <PlayerLasers> ();
		flashR = transform.Find ("Muzzles/MuzzleFlashR").GetComponent <ParticleSystem>();
		flashL = transform.Find ("Muzzles/MuzzleFlashL").GetComponent <ParticleSystem>();
	}

	public void EnableShooting()
	{
		// IsAlive only reports whether each flash system still has particles; the flashes are not
		// started here.
		flashR.IsAlive();
		flashL.IsAlive();
		psheild.enabled = true;
		psurock.enabled = true;
		pbull.enabled = true;
		pmiss.enabled = true;
		ppla.enabled = true;
		plas.enabled = true;
	}

	public void DisableShooting()
	{
		flashR.Stop();
		flashL.Stop();
		psheild.enabled = false;
		psurock.enabled = false;
		pbull.enabled = false;
		pmiss.enabled = false;
		ppla.enabled = false;
		plas.enabled = false;
	}
}
