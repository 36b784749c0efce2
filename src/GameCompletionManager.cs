/*
 * Reads four saved "beat" flags and uses them to unlock a chain of level-select buttons: beating a
 * map enables the next map's button and turns its label white. Otherwise the button is disabled
 * and greyed. Awake caches the scene objects so that Start can apply the saved flags to them. The
 * flags are also kept in public static fields that other code can read.
 */
using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class GameCompletionManager : MonoBehaviour {

    public static int map1won;
    public static int map2won;
    public static int map3won;
    public static int map4won;

    Button map2;
    Button map3;
    Button map4;
    /// <summary>
    /// These values are never assigned, so each one stays 0. That 0 is the value passed to every
    /// GetInt call below.
    /// </summary>
    int map1value;
    int map2value;
    int map3value;
    int map4value;
    Text continued;
    Text map2text;
    Text map3text;
    Text map4text;
    
    // Use this for initialization
    void Awake() {
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");

        map2 = GameObject.Find("map2").GetComponent<Button>();
        map3 = GameObject.Find("map3").GetComponent<Button>();
        map4 = GameObject.Find("map4").GetComponent<Button>();

        // The Text is read from the same GameObject as its Button, so each map object must carry
        // both components.
        map2text = GameObject.Find("map2").GetComponent<Text>();
        map3text = GameObject.Find("map3").GetComponent<Text>();
        map4text = GameObject.Find("map4").GetComponent<Text>();

        continued = GameObject.Find("continued").GetComponent<Text>();
    }

	void Start () {
        map1won = ZPlayerPrefs.GetInt("map1beat", map1value, true);
        map2won = ZPlayerPrefs.GetInt("map2beat", map2value, true);
        map3won = ZPlayerPrefs.GetInt("map3beat", map3value, true);
        map4won = ZPlayerPrefs.GetInt("map4beat", map4value, true);

        // Only a stored value of exactly 1 counts as beaten. Any other value leaves the next map
        // locked.
        if (map1won == 1)
        {
            map2.enabled = true;
            map2text.color = Color.white;
        }
        else
        {
            map2.enabled = false;
            map2text.color = Color.gray;
        }
        if (map2won == 1)
        {
            map3.enabled = true;
            map3text.color = Color.white;
        }
        else
        {
            map3.enabled = false;
            map3text.color = Color.gray;
        }
        if (map3won == 1)
        {
            map4.enabled = true;
            map4text.color = Color.white;
        }
        else
        {
            map4.enabled = false;
            map4text.color = Color.gray;
        }
        // Beating the last map has no button to unlock, so it shows the "continued" text instead.
        if (map4won == 1)
        {
            continued.enabled = true;
        }
        else
        {
            continued.enabled = false;
        }
    }
    	
}
