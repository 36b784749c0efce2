/*
 * Drives the game-over sequence. Failed shows the game-over canvas, hides the HUD, turns on colour
 * correction and switches the audio to the paused snapshot. It then freezes time one second later.
 * Update fades the menu background to dark red while dead, and fades a white overlay in once exit
 * is set. Retry and Exit both deactivate the units, restore time and audio, and then load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

using UnityStandardAssets.ImageEffects;

public class GameOverManager : MonoBehaviour
{
    public AudioMixerSnapshot paused;
    public AudioMixerSnapshot unpaused;
    int map4value;
    Image mb;
    GameObject fade;
    Button retry;
    ColorCorrectionCurves ccc;
    Canvas canvas;
    Canvas HUD;
    public bool dead;
    public bool exit;
    MoveScreens ms;
    MoveScreens mf;
    UnitOnScreen[] units;

    void Awake()
    {
        mb = transform.Find("MenuBackground").GetComponent<Image>();
        // GameObject.Find only returns active objects. The fade object is therefore looked up
        // before Awake deactivates it, and the cached reference is used to show it again later.
        fade = GameObject.Find("GOFadeImage");
        retry = GameObject.Find("Retry").GetComponent<Button>();
        HUD = GameObject.Find("HUDCanvas").GetComponent<Canvas>();

        ccc = GameObject.Find("CameraPersp").GetComponent<ColorCorrectionCurves>();
        canvas = GetComponent<Canvas>();
        ms = GameObject.Find("GameOverScreen").GetComponent<MoveScreens>();
        mf = GameObject.Find("MissionFailed").GetComponent<MoveScreens>();
        units = FindObjectsOfType<UnitOnScreen>();

        fade.SetActive(false);
    }

    void Start()
    {
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");

        dead = false;
        exit = false;

        ms.enabled = false;
        mf.enabled = false;
        mb.color = Color.clear;

        ccc.enabled = false;
        canvas.enabled = false;
    }

    void Update()
    {
        if (dead)
        {
            // Time.fixedDeltaTime does not drop to zero when timeScale is 0, so the fade keeps
            // going after StopTime. With a fixedDeltaTime of 0.02, each frame adds 0.01 red and
            // 0.02 alpha, starting from the clear colour set in Start.
            mb.color += new Color(0.5f, 0f, 0f, 1f) * Time.fixedDeltaTime;
        }

        // Snaps the colour to the exact target once red reaches 0.5, so the fade never overshoots.
        if (mb.color.r >= 0.5f)
        {
            mb.color = new Color(0.5f, 0f, 0f, 1f);
        }

        if (exit)
        {
            fade.SetActive(true);
            Image fi = fade.GetComponent<Image>();
            // Adding white raises every channel, including alpha, so the overlay goes from
            // transparent towards opaque white.
            fi.color += Color.white * Time.fixedDeltaTime;
        }
    }

    public void Failed()
    {
        dead = true;

        ms.enabled = true;
        mf.enabled = true;

        canvas.enabled = true;
        retry.Select();
        HUD.enabled = false;

        ccc.enabled = true;

        // Invoke counts scaled time, and timeScale is still 1 here, so the freeze comes one second
        // after death.
        Invoke("StopTime", 1f);
        Lowpass();
    }

    /// <summary>
    /// The snapshot is chosen from the dead flag, so callers must set dead before they call this.
    /// </summary>
    void Lowpass()
    {
        if (dead)
        {
            paused.TransitionTo(0.01f);
        }
        else
        {
            unpaused.TransitionTo(0.01f);
        }
    }

    void StopTime()
    {
        Time.timeScale = 0f;
    }

    public void Retry()
    {
        foreach (UnitOnScreen unit in units)
        {
            unit.active = false;
        }
        dead = false;
        Time.timeScale = 1f;
        // The replay count goes up while the consecutive-clear count is reset to zero.
        OneSittingCounter.clearedInARow = 0;
        Lowpass();
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        ReplayCounter.replay += 1;
    }

    public void Exit()
    {
        foreach (UnitOnScreen unit in units)
        {
            unit.active = false;
        }
        exit = true;
        // As in Retry: time and the unpaused snapshot are restored before the next scene loads.
        dead = false;
        Time.timeScale = 1f;
        Lowpass();
        OneSittingCounter.clearedInARow = 0;
        ReplayCounter.replay = 0;
        // Exiting after the last map has been beaten leads to the Ending scene, and otherwise to
        // Main.
        if (ZPlayerPrefs.GetInt("map4beat", map4value, true) == 1)
        {
            SceneManager.LoadSceneAsync("Ending");
        }
        else
        {
            SceneManager.LoadSceneAsync("Main");
        }
    }
}
