/*
 * Drives the main menu. Awake finds the menu objects by name. Start resets the cursor, time scale
 * and dialogs, and highlights Play after menuDelay. Update closes every dialog and level screen on
 * Cancel, and fades the background to white once the LevelLoader has started a load.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	public float menuDelay;
	public AudioSource clickSound;
	public AudioSource cancelSound;
	private Image mb;
	private Button Play;
	private Button cm;
	private Canvas canvas;
	private GameObject PlayDial;
	private GameObject InfoDial;
	private GameObject SetBack;
	private GameObject QuitDial;
	private GameObject menuFrame;
	private LevelLoader levelLoader;
	private GameObject map1;
	private GameObject map2;
	private GameObject map3;
	private GameObject map4;
	private GameObject HStext;

	void Awake () {
		cm = GameObject.Find("CloseMenus").GetComponent<Button>();
		mb = GameObject.Find("MenuBackground").GetComponent<Image>();
		Play = GameObject.Find("Play").GetComponent<Button>();
		menuFrame = GameObject.Find("MenuFrame");
		PlayDial = GameObject.Find("PlayDialog");
		InfoDial = GameObject.Find("InfoDialog");
		SetBack = GameObject.Find("SettingsBackground");
		QuitDial = GameObject.Find("QuitDialog");
		canvas = GetComponent<Canvas>();
		// The LevelLoader sits on the Play object; its loaded flag is cleared in Start and polled
		// in Update.
		levelLoader = GameObject.Find("Play").GetComponent<LevelLoader>();
		HStext = GameObject.Find("HStext");
		map1 = GameObject.Find("LevelScreen");
		map2 = GameObject.Find("LevelScreen2");
		map3 = GameObject.Find("LevelScreen3");
		map4 = GameObject.Find("LevelScreen4");
	}

	void Start () {
		Cursor.visible = true;
		mb.color = Color.clear;
		levelLoader.loaded = false;
		// The pause menu's Quit can leave time scale at 0, so it is restored here.
		Time.timeScale = 1.0f;
		canvas.enabled = true;
		PlayDial.SetActive(false);
		SetBack.SetActive(true);
		QuitDial.SetActive(true);
		menuFrame.SetActive(false);
		Play.interactable = true;
		// Invoke runs on scaled time, which is why time scale is set to 1 first; PlayHighlight
		// then shows the frame and selects Play.
		Invoke ("PlayHighlight", menuDelay);
		// A fresh visit to the main menu resets the levels cleared in a row this session.
		OneSittingCounter.clearedInARow = 0;
		HStext.SetActive (false);
		// Runs the close-menus button's click handlers as if it were pressed, so the menu starts
		// with its submenus closed.
		cm.onClick.Invoke();
	}

	void Update () {
		if (Input.GetButtonDown("Cancel") || Input.GetButtonDown("CancelMenu")){
			cancelSound.Play();
			PlayDial.SetActive(false);
			Play.Select();
			map1.SetActive(false);
			map2.SetActive(false);
			map3.SetActive(false);
			map4.SetActive(false);
			HStext.SetActive (false);
			cm.onClick.Invoke();
		} 
		if (levelLoader.loaded == true) { 
			// Adds white scaled by fixedDeltaTime each frame until the scene switches; for
			// example, at 0.02 the background goes from clear to opaque in 50 frames.
			mb.color+= Color.white * Time.fixedDeltaTime;
		}
		
	}

	public void ClickPlay() {
		clickSound.Play ();
	}

	void PlayHighlight() {
		menuFrame.SetActive(true);
		Play.Select();
	}

	public void Quit() {
		Application.Quit ();
	}
	
}
