/*
 * Links the effects and music sliders to the master mixer and stores their values in PlayerPrefs,
 * from which Start restores them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MixLevels : MonoBehaviour {

	public AudioMixer masterMixer;

	private float sfxLvl;
	private float musicLvl;
	private Slider aud;
	private Slider mus;

	void Awake () {
		aud = GameObject.Find ("AudioSlider").GetComponent<Slider>();
		mus = GameObject.Find ("MusicSlider").GetComponent<Slider>();
	}

	void Start () {
		aud.value = PlayerPrefs.GetFloat ("AudioSlider", aud.value);
		mus.value = PlayerPrefs.GetFloat ("MusicSlider", mus.value);
	}

	public void SetSfxLvl(float sfxLvl){
		// The slider value times 3 becomes the mixer parameter; for example, -5 gives -15, while
		// the bottom value -8 is replaced by -50 instead of -24.
		masterMixer.SetFloat ("sfxVol", sfxLvl * 3.0f);
		if (aud.value == -8f) {
			masterMixer.SetFloat ("sfxVol", -50f);
		}
		// The slider's own value is saved, not the argument, so Start restores exactly what the
		// slider showed.
		PlayerPrefs.SetFloat ("AudioSlider", aud.value);
	}

	public void SetMusicLvl(float musicLvl){
		masterMixer.SetFloat ("musicVol", musicLvl * 3.0f);
		if (mus.value == -8f) {
			masterMixer.SetFloat ("musicVol", -50f);
		}
		PlayerPrefs.SetFloat ("MusicSlider", mus.value);
	}
}
