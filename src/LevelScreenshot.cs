/*
 * Shows the screenshot image while this UI element is selected through the event system, and hides
 * it again when selection moves elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelScreenshot : MonoBehaviour, ISelectHandler, IDeselectHandler {

    public Image screenshot;

    public void OnSelect(BaseEventData eventData)
    {
        screenshot.enabled = true;
    }

    public void OnDeselect(BaseEventData eventData)
    {
        screenshot.enabled = false;
    }
}
