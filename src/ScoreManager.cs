/*
 * Shows the running score, or, on the object named HStext, the stored high score of the furthest
 * map won. It saves a new per-level high score through ZPlayerPrefs when WinManager calls
 * SaveLevelScore. Start loads values only after ZPlayerPrefs.Initialize. The Heli scene starts the
 * score at 0, and each later map starts from the previous map's stored score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

[System.Serializable]
public class ScoreManager : MonoBehaviour {

	/// <summary>
	/// Static, so the total carries across scene loads until Start in the Heli scene resets it.
	/// </summary>
	public static int score = 0;

	public string scoreText = "SCORE: ";
	/// <summary>
	/// Cached per-map high scores, also passed as the default to GetInt; a value is loaded only on
	/// HStext for its matching completion state or written on a save, and otherwise stays 0 or
	/// keeps an earlier value.
	/// </summary>
	public static int map1HS, map2HS, map3HS, map4HS;

	Text text;
	Scene scene;
	/// <summary>
	/// Cleared after the first save, so further SaveLevelScore calls in the same scene write
	/// nothing.
	/// </summary>
	bool ScoreSaveAllowed;

	void Awake () 
	{
		text = GetComponent <Text> ();
		scene = SceneManager.GetActiveScene();
		ScoreSaveAllowed = true;
	}

	void Start ()
	{

		ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD","PLACEHOLDER_SALT");

		if (scene.name == "Heli")
			score = 0;

		// Entering Heli3, for example, starts the score from the stored Heli2 high score, which
		// need not be the score just earned there.
		if (scene.name == "Heli2")
			score = ZPlayerPrefs.GetInt("Heli", map1HS, true);

		if (scene.name == "Heli3")
			score = ZPlayerPrefs.GetInt("Heli2", map2HS, true);

		if (scene.name == "Heli4")
			score = ZPlayerPrefs.GetInt("Heli3", map3HS, true);

         // The map won flags select one map: with maps 1 and 2 won and maps 3 and 4 not, only the
         // Heli2 score is read.
         if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 0 && GameCompletionManager.map3won == 0 && GameCompletionManager.map4won == 0)
         {
               map1HS = ZPlayerPrefs.GetInt("Heli", map1HS, true);
         }

        if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 0 && GameCompletionManager.map4won == 0)
        {
                map2HS = ZPlayerPrefs.GetInt("Heli2", map2HS, true);
        }

        if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 1 && GameCompletionManager.map4won == 0)
        {
                map3HS = ZPlayerPrefs.GetInt("Heli3", map3HS, true);
        }

    if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 1 && GameCompletionManager.map4won == 1)
    {
        map4HS = ZPlayerPrefs.GetInt("Heli4", map4HS, true);
    }

        }

	void Update () 
	{
		// Written first each frame; on HStext a matching completion state then overwrites it with
		// that level's stored score.
		text.text = scoreText + score;

         if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 0 && GameCompletionManager.map3won == 0 && GameCompletionManager.map4won == 0)
         {
                text.text = "LEVEL 1 SCORE: " + map1HS;
         }

         if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 0 && GameCompletionManager.map4won == 0)
         {
                text.text = "LEVEL 2 SCORE: " + map2HS;
         }

         if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 1 && GameCompletionManager.map4won == 0)
         {
                text.text = "LEVEL 3 SCORE: " + map3HS;
         }

         if (name == "HStext" && GameCompletionManager.map1won == 1 && GameCompletionManager.map2won == 1 && GameCompletionManager.map3won == 1 && GameCompletionManager.map4won == 1)
         {
                text.text = "LOCAL HIGHSCORE: " + map4HS;
         }
    }

	public void SaveLevelScore()
	{
		// Requires WinManager's exit flag and no earlier save in this scene, and writes only a
		// higher score: 12000 replaces a stored 9000, but 8000 does not.
		if (WinManager.exit == true && ScoreSaveAllowed == true)
		{
			if (scene.name == "Heli")
			{
		if (score > ZPlayerPrefs.GetInt("Heli", map1HS, true))
		{
			map1HS = score;
				ZPlayerPrefs.SetInt("Heli", map1HS);
		}
			}

			if (scene.name == "Heli2")
			{
		if (score > ZPlayerPrefs.GetInt("Heli2", map2HS, true))
		{
			map2HS = score;
				ZPlayerPrefs.SetInt("Heli2", map2HS);
		}
			}

			if (scene.name == "Heli3")
			{
		if (score > ZPlayerPrefs.GetInt("Heli3", map3HS, true))
		{
			map3HS = score;
				ZPlayerPrefs.SetInt("Heli3", map3HS);
		}
			}

		if (scene.name == "Heli4")
		{
			// Like the others, level four compares against the stored value, which the static field
			// holds only once the menu has loaded it.
			if (score > ZPlayerPrefs.GetInt("Heli4", map4HS, true))
			{
			map4HS = score;
			ZPlayerPrefs.SetInt("Heli4", map4HS);
			}
		}

			ScoreSaveAllowed = false;
		}
	}
}
