/*
 * Tracks an enemy's health from tagged projectile and explosion hits, reading the damage from the
 * hitting object's ProjectileBase, and shows a slider that hides about a second after the last
 * hit. Reaching zero health destroys the object. OnDestroy then adds the kill, score, death
 * spawns, camera shake and combo refresh, but only when the unit is active and the application is
 * not quitting.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class f_EnemyHealth : MonoBehaviour
{
    public Slider m_Slider;                 // The slider to represent how much health the enemy currently has.
	/// <summary>
	/// Seconds left before the health canvas hides; each hit resets it to 1 and Update counts it
	/// down.
	/// </summary>
	public float healthVisible = 1f;
    public Image m_FillImage;               // The image component of the slider.
    public int scoreValue;
    public float m_StartingHealth = 100f;
    public Color m_FullHealthColor = Color.green;   // The color the health bar will be when on full health.
    public Color m_ZeroHealthColor = Color.red;     // The color the health bar will be when on no health.
    public GameObject[] DeadSpawns;
    HitFlash hitFlash;
    ExplodeShake explodeShake;
    Canvas canvas;
    AudioSource m_ExplosionAudio;
    ParticleSystem enemySmoke;
    ParticleSystem flash;


    public float m_CurrentHealth;
    private float third;

    bool apQuit;
	UnitOnScreen unit;
	SuperShake supShake;
	Combo combo;

    void Awake ()
    {
        canvas = transform.Find("HealthCanvas").GetComponent<Canvas>();
        explodeShake = GameObject.Find("CameraPersp").GetComponent<ExplodeShake>();
        hitFlash = GetComponent<HitFlash>();
        enemySmoke = transform.Find("EnemySmoke").GetComponent<ParticleSystem>();
        flash = transform.Find("ParticleExplosion").GetComponent<ParticleSystem>();
		unit = GetComponent<UnitOnScreen>();
		supShake = GameObject.Find("CameraPersp").GetComponent<SuperShake>();
		combo = GameObject.Find("StartCanvas/ComboCounter").GetComponent<Combo>();

        canvas.enabled = false;
        enemySmoke.Stop();
        // Smoke threshold: a starting health of 100 gives a third of 33.
        third = m_StartingHealth * 0.33f;
    }
    
	void OnEnable()
    {
        // Health refills every time the object is enabled, using the starting value read in the
        // inspector.
        m_CurrentHealth = m_StartingHealth;
        SetHealthUI();
    }
	void OnTriggerEnter(Collider other)
	{
		// && binds tighter than ||, so each branch needs this object tagged "Enemy", which
		// UnitOnScreen sets only while the unit is active.
		if(tag == "Enemy" && other.transform.tag == "Explosion" || tag== "Enemy" && other.transform.tag == "SuperExplosion")
		{
			ScoreManager.score+=50;
			canvas.enabled = true;
			healthVisible = 1;
			hitFlash.enabled = true;
			ApplyDamage(other.transform);
		}
		if(tag == "Enemy" && other.transform.tag == "Bullet" || tag == "Enemy" && other.transform.tag == "PlayerProjectile")
		{
			ScoreManager.score+=20;
			canvas.enabled = true;
			healthVisible = 1;
			hitFlash.enabled = true;
			ApplyDamage(other.transform);
			Destroy(other.gameObject);
		}
		// Touching the player, another enemy or the ground destroys this object whatever its own
		// tag; OnDestroy decides whether it counts as a kill.
		if(other.transform.tag == "Player" || other.transform.tag == "Enemy" || other.transform.tag == "Ground")
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerStay(Collider other)
	{
		// A SuperExplosion deals its full Damage again on every physics step it overlaps.
		if(tag == "Enemy" && other.transform.tag == "SuperExplosion")
		{
			ApplyDamage(other.transform);
			healthVisible = 1;
		}
	}
    void Update()
    {
        if(healthVisible > 0)
        {
            healthVisible -= Time.deltaTime;
        }
        if (healthVisible <= 0)
        {
            canvas.enabled = false;
        }

    }

    void ApplyDamage (Transform other)
    {
		ProjectileBase bulletDamage = other.transform.GetComponent<ProjectileBase>();
        m_CurrentHealth -= bulletDamage.Damage;
		SetHealthUI();

        if (m_CurrentHealth <= third)
        {
            enemySmoke.Play();
        }
        // The flash plays only in a narrow band: with a third of 33, a hit must leave health
        // between 27.5 and 33.
        if (m_CurrentHealth <= third && m_CurrentHealth >= third/1.2f)
        {
            flash.Play();
        }
        if (m_CurrentHealth <= 0)
        {
            Destroy(gameObject);
        }
           
    }
	void SetHealthUI()
    {
        m_Slider.value = m_CurrentHealth;
        // Health 50 of 100 gives the color halfway between the zero and full colors.
        m_FillImage.color = Color.Lerp(m_ZeroHealthColor, m_FullHealthColor, m_CurrentHealth / m_StartingHealth);
    }
    public void OnDeath()
    {
        if (name != "SuperRocket")
        {
            // Disabling before enabling makes Unity run its OnDisable and OnEnable again even if
            // it was already on.
            explodeShake.enabled = false;
            explodeShake.enabled = true;
        }
        if (name == "SuperRocket")
        {
            supShake.enabled = true;
        }
        foreach(GameObject spawn in DeadSpawns)
        {
            Instantiate(spawn, transform.position, spawn.transform.rotation);
        }
    }
    void OnApplicationQuit()
    {
        apQuit = true;
    }
    void OnDestroy()
    {
        // Objects are also destroyed when the application quits; apQuit, the ExplodeShake check
        // and the unit's active flag keep those cases and dormant units from scoring.
        if(apQuit == false && explodeShake != null && unit.active)
        {
            KillCounter.kill += 1;
			ScoreManager.score += scoreValue;
			OnDeath();
			combo.enabled = false;
			combo.enabled = true;
        }
       
    }
}
