// The start: registers the scenes, loads StartWarning and plays from typed commands, one a line on
// standard input. The log (Debug.Log, ads, leaderboard) goes to the console.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Reads commands one per line from standard input, hands each to Command, and keeps going until
/// input ends, Command returns false, or Engine.QuitRequested turns true.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The scenes must be registered first, because a load command names a scene only by its
        // string.
        Scenes.Register();
        Command("load StartWarning");
        Console.WriteLine("Commands: load SCENE, wait SECONDS, hold BUTTON, release BUTTON, stick X Y, click NAME, slide NAME VALUE, net on|off, show, quit");
        string line;
        // A null from ReadLine (end of input) ends the loop before Command runs. QuitRequested is
        // checked after each command, so a command that asks to quit ends the loop straight after
        // it.
        while ((line = Console.ReadLine()) != null && Command(line.Trim()) && !Engine.QuitRequested) { }
    }

    /// <summary>Carries out one typed command; false once the game should stop.</summary>
    public static bool Command(string line)
    {
        // Empty entries are dropped, so "  wait   2 " gives the two words "wait" and "2". Only
        // spaces split the line, so a tab stays inside a word.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // The minimum word count is 3 for stick and slide, 1 for show and quit, and 2 for
        // everything else. For example, "stick 0.5" has 2 words and is refused. A single unknown
        // word such as "foo" also gets this message, not "unknown command".
        if (words.Length < (words[0] == "stick" || words[0] == "slide" ? 3 : 2) && words[0] != "show" && words[0] != "quit")
        {
            Console.WriteLine("missing a value: " + line);
            return true;
        }
        // The empty value can only be reached by show and quit, which ignore it.
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "load":
                // The scene is loaded by name. Engine.Frame is then handed one sixtieth of a
                // second.
                SceneManager.LoadSceneAsync(arg);
                Engine.Frame(1f / 60f);
                break;
            case "wait": Engine.Run(Number(arg)); break;
            case "hold": Engine.Hold(arg); break;
            case "release": Engine.Release(arg); break;
            case "stick":
                // Every Joystick in the scene gets the same two values. The length check above
                // guarantees that words[2] exists.
                foreach (Joystick joy in UnityEngine.Object.FindObjectsOfType<Joystick>())
                {
                    joy.m_HorizontalVirtualAxis.Update(Number(arg));
                    joy.m_VerticalVirtualAxis.Update(Number(words[2]));
                }
                break;
            case "click": Click(arg); break;
            case "slide":
                // Find runs twice here. The slider is null when no object has that name or the
                // object has no Slider.
                Slider slider = Find(arg) == null ? null : Find(arg).GetComponent<Slider>();
                // Sliders that are not interactable or are off screen are refused, the same way
                // clicks are.
                if (slider == null || !slider.interactable || !OnScreen(slider)) Console.WriteLine("no slider " + arg + " on screen");
                else slider.value = Number(words[2]);
                break;
            case "net":
                // Any value other than "off", not only "on", makes the network reachable.
                Application.internetReachability = arg == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show": Show(); break;
            case "quit": return false;
            default: Console.WriteLine("unknown command: " + line); break;
        }
        return true;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse as one half whatever the machine's locale; "0,5"
    /// does not.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// GameObject.Find only returns active objects, so a hidden dialog's children cannot be found
    /// or clicked.
    /// </summary>
    static GameObject Find(string name) { return GameObject.Find(name); }

    // A click on a button selects it and fires its onClick; a click on anything else clears the selection.
    static void Click(string name)
    {
        // The checks run in this order: a missing or off-screen target is reported first; an
        // object without a Button clears the selection; a disabled or non-interactable button is
        // reported; anything else is clicked.
        GameObject target = Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (target == null || !OnScreen(target.transform)) Console.WriteLine("nothing named " + name + " on screen");
        else if (button == null) EventSystem.current.SetSelectedGameObject(null);
        else if (!button.enabled || !button.interactable) Console.WriteLine(name + " does not take clicks");
        else
        {
            // The button is selected before the listeners run, so a listener that reads the
            // EventSystem's selection sees the clicked button.
            button.Select();
            button.onClick.Invoke();
        }
    }

    /// <summary>
    /// GetComponentInParent also looks at the object itself. An object with no Canvas above it
    /// counts as on screen; otherwise its nearest Canvas must be enabled.
    /// </summary>
    static bool OnScreen(Component c)
    {
        Canvas canvas = c.GetComponentInParent<Canvas>();
        return canvas == null || canvas.enabled;
    }

    static void Show()
    {
        // Show prints the scene, time scale and screen size, then lists the visible UI and the
        // health values.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale + ", screen " + Screen.width + "x" + Screen.height);
        foreach (Canvas c in UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.enabled))
            Console.WriteLine("canvas " + c.name + " on");
        // Only enabled, non-empty, on-screen texts are listed. The colour is added only when it is
        // not pure white, so a half-transparent title shows its alpha.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "" && OnScreen(t)))
            Console.WriteLine("text " + t.name + ": " + t.text + (t.color.Equals(Color.white) ? "" : " " + t.color));
        foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled))
            Console.WriteLine("guitext " + t.name + ": " + t.text);
        // Sliders under an f_EnemyHealth are skipped, which leaves out the enemies' health bars.
        foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>().Where(s => s.GetComponentInParent<f_EnemyHealth>() == null))
            Console.WriteLine("slider " + s.name + ": " + s.value);
        foreach (MixLevels mix in UnityEngine.Object.FindObjectsOfType<MixLevels>())
            foreach (string volume in new[] { "sfxVol", "musicVol" })
                if (mix.masterMixer.GetFloat(volume, out float db)) Console.WriteLine("mixer " + volume + ": " + db + " dB");
        if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != null)
            Console.WriteLine("selected " + EventSystem.current.currentSelectedGameObject.name);
        foreach (PlayerHealth p in UnityEngine.Object.FindObjectsOfType<PlayerHealth>())
            Console.WriteLine("player health " + p.m_CurrentHealth + " at " + p.transform.position);
        foreach (f_EnemyHealth e in UnityEngine.Object.FindObjectsOfType<f_EnemyHealth>())
            Console.WriteLine("enemy " + e.name + " health " + e.m_CurrentHealth + " at " + e.transform.position);
    }
}
