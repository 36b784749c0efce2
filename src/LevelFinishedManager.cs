/*
 * When the player enters this trigger, the current Heli scene is recorded as beaten through
 * ZPlayerPrefs, or all four maps are marked beaten once map 4 is already won. Start must run
 * first, because it initializes ZPlayerPrefs and caches map4won and the active scene that the
 * trigger checks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class LevelFinishedManager : MonoBehaviour {

	public int map1value;
	public int map2value;
	public int map3value;
	public int map4value;
	public static int map4won;
	private Scene scene;

	void Start () {
		ZPlayerPrefs.Initialize ("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");
		// map4won is read once here, so a win stored later in the same scene does not change which
		// branch the trigger takes.
		map4won = ZPlayerPrefs.GetInt ("map4beat", map4value, true);
		scene = SceneManager.GetActiveScene ();
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player" && map4won == 0 && scene.name == "Heli") {
			ZPlayerPrefs.SetInt ("map1beat", map1value);
		}
		if (other.tag == "Player" && map4won == 0 && scene.name == "Heli2") {
			ZPlayerPrefs.SetInt ("map2beat", map2value);
		}
		if (other.tag == "Player" && map4won == 0 && scene.name == "Heli3") {
			ZPlayerPrefs.SetInt ("map3beat", map3value);
		}
		if (other.tag == "Player" && map4won == 0 && scene.name == "Heli4") {
			ZPlayerPrefs.SetInt ("map4beat", map4value);
		}
		// The assignments set each inspector value to 1 before storing it, so every map key
		// becomes 1 whatever scene this is.
		if (other.tag == "Player" && map4won == 1) {
			ZPlayerPrefs.SetInt ("map1beat", map1value = 1);
			ZPlayerPrefs.SetInt ("map2beat", map2value = 1);
			ZPlayerPrefs.SetInt ("map3beat", map3value = 1);
			ZPlayerPrefs.SetInt ("map4beat", map4value = 1);
		}
	}
}
