/*
 * Trigger handler for the player's shield. Explosions and bullets start the parent's hit flash,
 * and bullets are also destroyed. A "Win" tag triggers the WinManager found on "WinCanvas".
 * Touching "BOSS", ground or plane makes the health found on "PlayerHeli" explode.
 */
using UnityEngine;

[System.Serializable]
public class SheildHit : MonoBehaviour {

    private SheildHitFlash hitFlash;
    private WinManager win;
    private PlayerHealth ph;

    private void Awake()
    {
        // Searches this object first, then its ancestors, for the flash component.
        hitFlash = transform.GetComponentInParent<SheildHitFlash>();
        win = GameObject.Find("WinCanvas").GetComponent<WinManager>();
        ph = GameObject.Find("PlayerHeli").GetComponent<PlayerHealth>();
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Explosion")
        {
            // The fade only restarts if the flash was disabled, because enabling an already
            // enabled component does not call OnEnable again.
            hitFlash.enabled = true;
        }

        if(other.transform.tag == "Bullet")
        {
            hitFlash.enabled = true;
            Destroy(other.gameObject);
        }

        if(other.transform.tag == "Win")
        {
            win.Win();
        }

        // Each check is a separate if, so one collider can trigger more than one reaction.
        if (other.name == "BOSS" || other.tag == "Ground" || other.tag == "Plane")
        {
            ph.DeadExplode();
        }
    }
}
