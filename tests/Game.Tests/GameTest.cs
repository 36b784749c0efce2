/*
 * Shared base for the game tests: every test class derives from it, so its constructor puts the
 * engine and the game's statics back to a clean state before each test. Play passes each command
 * string to the program's command handler in order. The helpers then find objects by name, count
 * clones and read or write the encrypted save store.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the example does, and plays it with the example's commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        // Statics outlive a scene or a test, so scores, bests and counters are zeroed here by
        // hand.
        Scenes.Register();
        ScoreManager.score = ScoreManager.map1HS = ScoreManager.map2HS = ScoreManager.map3HS = ScoreManager.map4HS = 0;
        ReplayCounter.replay = OneSittingCounter.clearedInARow = 0;
    }

    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static string TextOf(string name) { return Get<Text>(name).text; }
    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static string Selected { get { return EventSystem.current.currentSelectedGameObject.name; } }
    protected static GameObject Player { get { return GameObject.Find("PlayerHeli"); } }
    /// <summary>
    /// This counts every object with that exact name, so clones are counted as "Name(Clone)".
    /// </summary>
    protected static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }
    protected static int Logged(string part) { return Engine.Log.Count(line => line.Contains(part)); }

    protected static GameObject Spawn(GameObject prefab, Vector3 position) { return Object.Instantiate(prefab, position, Quaternion.identity); }

    protected static void Save(string key, int value)
    {
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");
        ZPlayerPrefs.SetInt(key, value);
    }

    protected static int Saved(string key)
    {
        ZPlayerPrefs.Initialize("PLACEHOLDER_PASSWORD", "PLACEHOLDER_SALT");
        return ZPlayerPrefs.GetInt(key, 0, true);
    }

    /// <summary>
    /// Holding for one frame and then releasing gives the game one press; the last 0.05 s lets the
    /// frame react to the release.
    /// </summary>
    protected static void Press(string button) { Play("hold " + button, "wait 0.02", "release " + button, "wait 0.05"); }
}
