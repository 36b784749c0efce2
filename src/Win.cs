/*
 * Runs a level's ending sequence from Invoke timers started in Start. The bunker lights play at
 * once. The door and rocket movers, the rocket's collider, the launch and the win screen then each
 * fire after their own delay. Winning also stores the four map values under their keys.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    WinManager win = null;

    ParticleSystem bl = null;

    LinearMove doorL = null;

    LinearMove doorR = null;

    LinearMove rocket = null;

    RocketLaunch launch = null;

    BoxCollider coll = null;

    UnitOnScreen onScreen = null;

    /// <summary>
    /// WinGame writes these values as they are; at 1, all four map keys are set together.
    /// </summary>
    int map1value = 1;
    int map2value = 1;
    int map3value = 1;
    int map4value = 1;

    public float movDelay = 2.0f;

    public float winDelay = 5.0f;

    public float launchDelay = 5.0f;

    public float RocketCollOn = 5.0f;



    void Awake()
    {
        win = GameObject.Find("WinCanvas").GetComponent<WinManager>();

        bl = GameObject.Find("BunkerLights").GetComponent<ParticleSystem>();

        doorL = GameObject.Find("polySurface1214").GetComponent<LinearMove>();

        doorR = GameObject.Find("polySurface1215").GetComponent<LinearMove>();

        rocket = GameObject.Find("SuperRocket").GetComponent<LinearMove>();

        launch = GameObject.Find("SuperRocket").GetComponent<RocketLaunch>();

        coll = GameObject.Find("SuperRocket").GetComponent<BoxCollider>();

        onScreen = GameObject.Find("SuperRocket").GetComponent<UnitOnScreen>();
    }

    // Use this for initialization
    void Start()
    {
        // State all values as initialized, needs only be done once per PC
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");
        bl.Play();

        // Invoke finds methods by name, so renaming WinGame, Movers, ColliderOn or Launch quietly
        // stops them. With the default delays, Movers runs at 2 seconds and the other three at 5.
        Invoke("WinGame", winDelay);

        Invoke("Movers", movDelay);

        Invoke("ColliderOn", RocketCollOn);

        Invoke("Launch", launchDelay);
    }

    void WinGame()
    {
        win.Win();
        ZPlayerPrefs.SetInt("map1beat", map1value);
        ZPlayerPrefs.SetInt("map2beat", map2value);
        ZPlayerPrefs.SetInt("map3beat", map3value);
        ZPlayerPrefs.SetInt("map4beat", map4value);

    }

    void Movers()
    {
        doorL.enabled = true;

        doorR.enabled = true;

        rocket.enabled = true;
    }

    void Launch()
    {
        launch.enabled = true;
    }

    void ColliderOn()
    {
        coll.enabled = true;

        onScreen.active = true;
    }

}
