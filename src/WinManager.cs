/*
 * Runs the end-of-level screen. Win hides the HUD, shows this canvas, stops the player's movement
 * and shooting, starts the stats and stage-clear screens, shows an ad after one second and stops
 * time after 2.5 seconds. Replay, Exit and Next each deactivate the units found in Awake before
 * loading a scene. Exit and Next also set the static exit flag, which fades in the white overlay
 * and allows ScoreManager to save.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

[System.Serializable]
public class WinManager : MonoBehaviour {

	public AudioMixerSnapshot paused;
	public AudioMixerSnapshot unpaused;
	public string NextScene;
	int map4value;
	
	Image mb;
	GameObject fade;
	Canvas canvas;
	Canvas HUD;
	
	public bool win;
	/// <summary>
	/// Static so that ScoreManager.SaveLevelScore can read it; Start resets it to false in each
	/// scene.
	/// </summary>
	public static bool exit;
	PlayerMovement pmove;
	CameraAim camAim;
	MoveScreens ms;
	MoveScreens clear;
	ToggleShooting shooting;
	UnitOnScreen[] units;
	ScoreManager ScoreMan;

	void Awake ()
	{
mb = transform.Find("MenuBackground").GetComponent<Image>();
		fade = GameObject.Find("WinFadeImage");
		HUD = GameObject.Find("HUDCanvas").GetComponent<Canvas>();
		camAim = GameObject.Find("CameraAim").GetComponent<CameraAim>();
		pmove = GameObject.Find("PlayerHeli").GetComponent<PlayerMovement>();
canvas = GetComponent<Canvas>();
		ms = GameObject.Find("Stats").GetComponent<MoveScreens>();
		clear = GameObject.Find("StageClear").GetComponent<MoveScreens>();
		
		shooting = GameObject.Find("PlayerHeli").GetComponent<ToggleShooting>();

		units = FindObjectsOfType<UnitOnScreen>();
		ScoreMan = GameObject.Find("ScoreCount").GetComponent<ScoreManager>();
	}

	void Start ()
	{
		ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD","PLACEHOLDER_SALT");

		ms.enabled = false;
		clear.enabled = false;
win = false;
exit = false;
mb.color = Color.clear;
canvas.enabled = false;
		fade.SetActive(false);
	}
	
	void Update ()
	{
		if (win == true)
		{		
			// The fixed step does not change with timeScale, so the fade continues after StopTime;
			// at a 0.02 step the alpha rises 0.01 per frame.
			mb.color = mb.color + Color.black * (0.5f * Time.fixedDeltaTime);
		}

		if (exit == true)
		{
			fade.SetActive(true);
			Image fadeImage = fade.GetComponent<Image>();
				fadeImage.color = fadeImage.color + Color.white * Time.fixedDeltaTime;
		}
	}

	public void Win()
	{	
		Invoke("DelayInterstitial", 1f);
		win = true;
		GameObject.Find("MenuCanvas").GetComponent<PauseManager>().enabled = false;

		ms.enabled = true;
		clear.enabled = true;

		canvas.enabled = true;
		HUD.enabled = false;
		pmove.active = false;
		shooting.DisableShooting();
		camAim.speed = 0f;

		Invoke("StopTime", 2.5f);
	}

	void StopTime()
	{
		Time.timeScale = 0;
	}

	void DelayInterstitial()
	{
		GameObject.Find("AdManager").GetComponent<AdManager>().Show();
	}

	public void Replay()
	{
		foreach (UnitOnScreen unit in units)
			unit.active = false;
		win = false;
		Time.timeScale = 1;
		ReplayCounter.replay++;	
		OneSittingCounter.clearedInARow = 0;
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}

	public void Exit()
	{
		foreach (UnitOnScreen unit in units)
			unit.active = false;
		exit = true;
		Time.timeScale = 0;
		OneSittingCounter.clearedInARow = 0;
		if (ZPlayerPrefs.GetInt("map4beat", map4value, true) == 1)
		{
		SceneManager.LoadSceneAsync("Ending");
		}
		else
		{
			SceneManager.LoadSceneAsync("Main");
		}
		// Runs after the scene load has been requested and depends on exit having just been set,
		// since SaveLevelScore writes nothing without it.
		ScoreMan.SaveLevelScore();
	}

	public void Next()
	{
		foreach (UnitOnScreen unit in units)
			unit.active = false;
		exit = true;
		Time.timeScale = 0;
		SceneManager.LoadSceneAsync(NextScene);
		ScoreMan.SaveLevelScore();
		// Clearing a level with no replay adds one to the in-a-row count, and any replay resets it
		// to zero; ReplayCounter.replay is static and is not cleared here.
		if (ReplayCounter.replay == 0)
		{
			OneSittingCounter.clearedInARow++;
		}
		else
		{
			OneSittingCounter.clearedInARow = 0;
		}
	}
}
