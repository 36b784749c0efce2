/*
 * Links a slider to seven fixed fullscreen resolutions. Start sets the slider from the current
 * screen height, LateUpdate labels that height, and ChangeResolution maps the slider index to a
 * width and height. A height outside the seven listed leaves the slider and label unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerformanceManager : MonoBehaviour {

	private Text res;
	private Slider slider;
	private float level;

	void Awake () {
		res = GameObject.Find ("ResValue").GetComponent <Text> ();
		slider = GetComponent<Slider>();
	}

	void Start () {
		if (Screen.height == 480) {
			slider.value = 0;
		} if (Screen.height == 576) {
			slider.value = 1;
		} if (Screen.height == 648) {
			slider.value = 2;
		} if (Screen.height == 720) {
			slider.value = 3;
		} if (Screen.height == 768) {
			slider.value = 4;
		} if (Screen.height == 900) {
			slider.value = 5;
		} if (Screen.height == 1080) {
			slider.value = 6;
		}
	}

	/// <summary>
	/// Reads Screen.height every frame, so the label catches up once a requested resolution has
	/// been applied.
	/// </summary>
	void LateUpdate () {
		if (Screen.height == 480) {
			res.text = "Res: 480p";
		} if (Screen.height == 576) {
			res.text = "Res: 576p";
		} if (Screen.height == 648) {
			res.text = "Res: 648p";
		} if (Screen.height == 720) {
			res.text = "Res: 720p";
		} if (Screen.height == 768) {
			res.text = "Res: 768p";
		} if (Screen.height == 900) {
			res.text = "Res: 900p";
		} if (Screen.height == 1080) {
			res.text = "Res: 1080p";
		}
	}

	public void ChangeResolution (float level) {
		// The slider value is cut to an integer index; for example, 3.7 becomes 3 and sets 1280 by
		// 720, and indexes outside 0 to 6 do nothing.
		switch ((int)level){
		case 0:
			Screen.SetResolution(854, 480, true);
			break;
		case 1:
			Screen.SetResolution(1024, 576, true);
			break;
		case 2:
			Screen.SetResolution(1152, 648, true);
			break;
		case 3:
			Screen.SetResolution(1280, 720, true);
			break;
		case 4:
			Screen.SetResolution(1366, 768, true);
			break;
		case 5:
			Screen.SetResolution(1600, 900, true);
			break;
		case 6:
			Screen.SetResolution(1920, 1080, true);
			break;
		}
	}
}
