/*
 * Each frame shows the static shield count, in white when it is above zero and in red at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheildCounter : MonoBehaviour
{
	public static int count;
	Text text;

	void Awake ()
    {
        text = GetComponent <Text> ();
	}
	
	void Update ()
    {
        text.text = "" + count;

        if (count > 0)
        {
            text.color = Color.white;
        }

        if (count == 0)
        {
            text.color = Color.red;
        }
    }
}
