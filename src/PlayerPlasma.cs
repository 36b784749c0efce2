using UnityEngine;

[System.Serializable]
public class PlayerPlasma : MonoBehaviour                                               // Control and shooting of plasma balls

{
    public bool active;                                                                 // Active turret switch
    public GameObject plasmaBall;                                                       // Prefab of plasma ball
    public Transform[] plasmaSpawn;                                                     // Spawn both sides of the Rreaper
    public float fireRate;                                                              // Fire delay

    public AudioSource PlasmaSound;                                                     // Sound when fired

    private ParticleSystem plasmaFlash;                                                 // Burst when fired

    private float nextFire;                                                             // Updated delay

    private void Awake()
    {
        plasmaFlash = transform.Find("Muzzles/PlasmaFlash").GetComponent<ParticleSystem>();
    }

    private void Update()
    {
        if (active)
        {
            Plasma();
        }
    }

    /// <summary>
    /// No guard on fireRate here; a fireRate of 0 fires every frame while held.
    /// </summary>
    private void Plasma()                                                               // Shooty boom
    {
        // Is the fire button being pressed? If delay allows...

        if (Input.GetButton("Fire1") || Input.GetAxis("Fire1") < 0)
        {
            if (Time.time > nextFire)
            {   // ..spawn the shot and the effect

                for (int i = 0; i < plasmaSpawn.Length; i++)
                {
                    Instantiate(plasmaBall, plasmaSpawn[i].position, plasmaSpawn[i].rotation);
                }

                plasmaFlash.Play();                                                     // Play burst at barrel

                if (PlasmaSound != null)                                                // If fired and sound wanted
                {
                    PlasmaSound.Play();                                                 // Play
                }

                nextFire = Time.time + fireRate;                                        // Reset delay
            }
        }
    }
}
