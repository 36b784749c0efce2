/*
 * On Start, stores score4 as 0 and level1finished as 1 in PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class SaveManager : MonoBehaviour {

    void Start ()
	{
		PlayerPrefs.SetInt("score4", 0);
		PlayerPrefs.SetInt("level1finished", 1);
	}
}
