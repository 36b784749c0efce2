/*
 * Shows the static kill tally followed by the count suffix; Awake resets the tally to zero.
 */
using UnityEngine.UI;
using UnityEngine;

public class KillCounter : MonoBehaviour {

	public static int kill;
	private Text text;
	public string count;

	void Awake () {
		text = GetComponent <Text> ();
		kill = 0;
	}

	void Update () {
		text.text = kill + count;
	}
}
