using UnityEngine;
using UnityEngine.UI;

public class ReplayCounter : MonoBehaviour
{
	/// <summary>
	/// Static so it survives scene reloads; WinManager.Replay increments it.
	/// </summary>
	public static int replay;
	public string count;
	Text text;
	// Use this for initialization
	void Awake ()
    {
        text = GetComponent <Text> ();
	}
	
	// Update is called once per frame
	void Update ()
    {
		text.text = replay.ToString() + count;
    }
}
