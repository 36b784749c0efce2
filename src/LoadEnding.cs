/*
 * Resets the in-a-row clear counter on Awake, then after delayLoading seconds loads the Ending
 * scene if the stored map4beat value is 1, otherwise Main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadEnding : MonoBehaviour {

	public float delayLoading = 7f;
	int map4value;

	void Awake () 
	{
		ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD","PLACEHOLDER_SALT");
		OneSittingCounter.clearedInARow = 0;
		Invoke ("LoadLevel", delayLoading);
	}

	void LoadLevel ()
	{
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
