/*
 * Hides the cursor and keeps a UI selection alive. Whenever the event system's selection becomes
 * null, the last selected object is reselected, so navigation always has a focus.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class UIReturnFocusOnClick : MonoBehaviour {

    private GameObject lastselect;

    // Use this for initialization
    void Start () {

        // Creates an empty object as the initial fallback, so there is something to reselect
        // before the user has selected anything.
        lastselect = new GameObject();
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update () {
		if(EventSystem.current.currentSelectedGameObject == null)
        {
            EventSystem.current.SetSelectedGameObject(lastselect);
        }
        else
        {
            // Remembers the current selection each frame, so a later loss of focus returns to it.
            lastselect = EventSystem.current.currentSelectedGameObject;
        }
	}
}
