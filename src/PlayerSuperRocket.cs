/*
 * Manages the player's super-rocket stock. A 3-second startup delay must run out first, and stock
 * is capped at 5. The UI button found as "PlayerExplosionIcon" is enabled or disabled to match the
 * stock, and the count is published to SuperRocketCounter. Rocket fires one volley, with one
 * rocket per spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerSuperRocket : MonoBehaviour {

    public GameObject SuperRocket;
    public Transform[] rocketSpawn;
    public float fireRate;
    public int amount;

    private float nextFire;
    private float delay = 3f;
    private Button AS;
    private SuperScreenFlash flash;
    private Image iconColor;

    private void Awake()
    {
        iconColor = GameObject.Find("PlayerExplosionIcon").GetComponent<Image>();
        AS = GameObject.Find("PlayerExplosionIcon").GetComponent<Button>();
        flash = GetComponent<SuperScreenFlash>();
    }

    void Update()
    {
        delay -= Time.deltaTime;

        // The clamp to exactly 0 matters because Rocket tests delay with ==.
        if (delay <= 0f)
            delay = 0f;

        if(SuperRocket == null)
        {
            flash.enabled = true;
        }

        if (amount > 0)
            AS.interactable = true;

        // Any stock above 0 makes the button interactable and a stock of 0 disables it, so the cap
        // at 5 never affects that state.
        if (amount > 5)
            amount = 5;

        if (amount == 0)
            AS.interactable = false;

        SuperRocketCounter.count = amount;
    }

    public void Rocket()
    {
        if (delay == 0f && amount > 0 && Time.time > nextFire)
        {
            for(int i = 0; i < rocketSpawn.Length; i++)
            {
                Instantiate(SuperRocket, rocketSpawn[i].position, rocketSpawn[i].rotation);
            }
            // Sets the cooldown: with fireRate 2 and a shot at Time.time 10, the next volley is
            // allowed only after 12. A whole volley costs one unit of stock.
            nextFire = Time.time + fireRate;
            amount--;
        }
    }
}
