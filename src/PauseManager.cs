/*
 * Runs the in-game pause menu. Awake caches the menu, HUD, camera effect and player helicopter
 * components by name. Start hides the menu and applies the unpaused mixer snapshot. Update lets
 * Cancel open the menu after a one-second delay, and fades the menu background in or out. Pause
 * flips the mute, canvases, time scale, colour correction, movement and shooting together. Restart
 * and Quit deactivate the cached units, adjust the static replay and streak counters, and load a
 * scene asynchronously.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class PauseManager : MonoBehaviour {

	public AudioMixerSnapshot paused;
	public AudioMixerSnapshot unpaused;
	public bool OnPause;
	public bool exit;
	public AudioSource clickSound;
	public AudioSource cancelSound;
	/// <summary>
	/// Seconds counted down in Update before Cancel may open the menu, so a press right after the
	/// scene loads is ignored.
	/// </summary>
	private float menuInitDelay = 1;
	private Image mb;
	private Image fade;
	private Button Continue;
	private Button Exit;
	private Canvas canvas;
	private Canvas HUD;
	private GameObject ResDial;
	private GameObject SetBack;
	private GameObject ExitDial;
	private GameObject menuFrame;
	private ToggleShooting shooting;
	private UnitOnScreen[] units;
	private PlayerMovement pm;
	private AudioSource chopper;
	private ColorCorrectionCurves ccc;
	private int map4value;

	void Awake () {
		mb = transform.Find("MenuBackground").GetComponent<Image>();
		fade = GameObject.Find("FadeImage").GetComponent<Image>();
		mb.color = Color.clear;
		Continue = GameObject.Find("Continue").GetComponent<Button>();
		menuFrame = GameObject.Find("MenuFrame");
		ResDial = GameObject.Find("RestartDialog");
		SetBack = GameObject.Find("SettingsBackground");
		ExitDial = GameObject.Find("ExitDialog");
		HUD = GameObject.Find("HUDCanvas").GetComponent<Canvas>();
		ccc = GameObject.Find("CameraPersp").GetComponent<ColorCorrectionCurves>();
		canvas = GetComponent<Canvas>();
		shooting = GameObject.Find("PlayerHeli").GetComponent<ToggleShooting>();
		// Collected once in Awake, so units created later are not in this array.
		units = FindObjectsOfType<UnitOnScreen>();
		pm = GameObject.Find("PlayerHeli").GetComponent<PlayerMovement>();
		chopper = GameObject.Find("PlayerHeli").GetComponent<AudioSource>();
	}

	void Start () {
		Cursor.visible = true;
		ZPlayerPrefs.Initialize ("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");
		OnPause = false;
		exit = false;
		Time.timeScale = 1.0f;
		Lowpass();
		ccc.enabled = false;
		canvas.enabled = false;
		ResDial.SetActive(false);
		SetBack.SetActive(false);
		ExitDial.SetActive(false);
	}

	void Update () {
		menuInitDelay -= Time.deltaTime;
		// Cancel can only open the menu here; while paused it just reselects Continue.
		if (Input.GetButtonDown("Cancel") && menuInitDelay <= 0 && OnPause == false) {
			Pause ();
		} 
		if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("CancelMenu")){
			if (OnPause == true) {
				Continue.Select();
			}
		}
		if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("CancelMenu") && OnPause == true){
			cancelSound.Play();
		} 
		if (OnPause == true){
			// Alpha rises by 5 times fixedDeltaTime per frame and is capped at opaque black. At
			// 0.02 that is 0.1 per frame, so the screen is dark in 10 frames. fixedDeltaTime is
			// not scaled, so the fade still runs while time scale is 0.
			mb.color+= Color.black * 5 * Time.fixedDeltaTime;
		}
		if (mb.color.a >= 1f){
			mb.color = Color.black;
		}
		if (OnPause == false){
			mb.color-= Color.black * 5 * Time.fixedDeltaTime;
		}
		if (mb.color.a <= 0f) {
			mb.color = Color.clear;
		}
		if (exit == true){
			// After Quit, fades the separate full-screen image towards black while the next scene
			// loads.
			fade.color+= Color.black * Time.fixedDeltaTime;
		}	
	}

	public void Pause() {
		// Every line here flips a state, so one method both pauses and resumes; the states stay in
		// step only because Start sets them all to the unpaused side.
		chopper.mute = !chopper.mute;
		canvas.enabled =! canvas.enabled;
		HUD.enabled =! HUD.enabled;
		cancelSound.Play();
		ccc.enabled =! ccc.enabled;
		// Switches between 0 and 1, so any other time scale becomes 0 here.
		Time.timeScale = Time.timeScale == 0 ? 1 : 0;
		// Must follow the time scale change, because Lowpass picks the snapshot from the new
		// value.
		Lowpass();
		if (canvas.enabled == true) {
			OnPause = true;
			pm.enabled = false;
			menuFrame.SetActive (true);
			Continue.interactable = true;
			Continue.Select ();
			shooting.DisableShooting ();
		} if (canvas.enabled == false) {
			OnPause = false;
			pm.enabled = true;
			menuFrame.SetActive (false);
			shooting.EnableShooting ();
		}
	}

	public void ClickPlay() {
		clickSound.Play ();
	}

	void Lowpass() {	
		if (Time.timeScale == 0.0f){
			// A 0.01-second transition, so the switch between snapshots is almost instant.
			paused.TransitionTo(.01f);
		}
		else
			unpaused.TransitionTo(.01f);
	}

	public void Restart () {
		OnPause = false;
		// Play stays frozen until the reloaded scene's Start sets time scale back to 1.
		Time.timeScale = 0.0f;
		ReplayCounter.replay += 1;
	 	OneSittingCounter.clearedInARow = 0;
		foreach (var unit in units)
		{
			unit.active = false;
		}
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}

	public void Quit () {
		foreach (var unit in units)
		{
			unit.active = false;
		}
		exit = true;
		ReplayCounter.replay = 0;
	 	OneSittingCounter.clearedInARow = 0;
		// map4value is never assigned in this class, so the default passed is 0; only a stored 1
		// sends the player to Ending rather than Main.
		if (ZPlayerPrefs.GetInt ("map4beat", map4value, true) == 1) {
			SceneManager.LoadSceneAsync("Ending");
		} else {
		SceneManager.LoadSceneAsync("Main");
		}
    }
}
