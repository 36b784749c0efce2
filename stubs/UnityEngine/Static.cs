// Stand-in for the engine's static services: Time, Input, Screen, Cursor, Application, PlayerPrefs
// (kept in memory), Debug (to the console), SceneManager, and the audio mixer. The host (Engine.cs)
// sets what a device would: frame time, buttons, network reachability.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        internal static void Reset() { deltaTime = 0f; time = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; }
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); }

        public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        // A button read as an axis is 1 while held.
        public static float GetAxis(string axisName) { return held.Contains(axisName) ? 1f : 0f; }
    }

    public static class Screen
    {
        static int pendingWidth, pendingHeight;
        public static int width { get; private set; }
        public static int height { get; private set; }

        internal static void Reset() { width = pendingWidth = 1280; height = pendingHeight = 720; }

        // The new mode takes effect on the next frame.
        public static void SetResolution(int width, int height, bool fullscreen) { pendingWidth = width; pendingHeight = height; }
        internal static void Apply() { width = pendingWidth; height = pendingHeight; }

        static Screen() { Reset(); }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // Set by the host: the device's network.
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        /// <summary>
        /// Save does nothing here, so values last only while the process runs; Unity writes them to
        /// disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // A null message throws here, where Unity logs it as Null.
            Engine.Log.Add(message.ToString());
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Engine.SceneName(buildIndex); } }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
        // The scene is swapped at the end of the frame.
        public static void LoadSceneAsync(string sceneName) { Engine.LoadScene(Engine.SceneIndex(sceneName)); }
        public static void LoadSceneAsync(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        public AudioMixerSnapshot activeSnapshot;

        /// <summary>
        /// Any name is accepted and true is returned, unlike Unity, which returns false for a
        /// parameter the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer;
        /// <summary>
        /// The switch happens at once and timeToReach is ignored; Unity blends to the snapshot over
        /// that many seconds.
        /// </summary>
        public void TransitionTo(float timeToReach) { audioMixer.activeSnapshot = this; }
    }
}
