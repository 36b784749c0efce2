/*
 * Shows the static missile count every frame, white above zero and red at zero; a negative count
 * keeps the previous colour.
 */
using UnityEngine.UI;
using UnityEngine;

public class MissileCounter : MonoBehaviour {

	public static int count;
	private Text text;

	void Awake () {
		text = GetComponent <Text> ();
	}

	void Update () {
		text.text = string.Empty + count;
		if(count > 0) {
			text.color = Color.white;
		}
		if(count == 0) {
			text.color = Color.red;
		}
	}
}
