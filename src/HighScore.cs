/*
 * Shows the current score on a GUIText every frame and, when disabled, saves the score only if it
 * beats the high score loaded at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour {

	public int score;
	public int highScore;
	private GUIText gui;
	private string highScoreKey = "HighScore";

	void Start () {
		highScore = PlayerPrefs.GetInt(highScoreKey, 0);
		gui = GetComponent<GUIText>();
	}
	
	void Update () {
		gui.text = "Score:" + score.ToString();
	}

	void OnDisable(){
		if (score > highScore){
			PlayerPrefs.SetInt(highScoreKey, score);
			PlayerPrefs.Save();
		}
	}
}
