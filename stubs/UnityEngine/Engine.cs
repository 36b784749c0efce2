// Stand-in for the engine's player loop, scene loading and physics, with the host's side (the
// example and the tests): register scenes, run frames, press buttons, reset everything.
// Not the engine: a plain loop that sends the game's scripts their messages in the engine's order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public readonly float time;
            public Invocation(MonoBehaviour target, string method, float time) { this.target = target; this.method = method; this.time = time; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<long> contacts = new HashSet<long>();
        static int pendingScene = -1;
        static bool loading;

        internal static int activeScene = -1;

        /// <summary>Every line the game logged (Debug.Log, ads, leaderboard), oldest first.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Set once the game has called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        // ---- the host's side ----

        /// <summary>Registers a scene by name, in build order, with the code that builds it.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
        internal static string SceneName(int index) { return index < 0 ? "" : scenes[index].Key; }

        /// <summary>Takes a built object and its children out of the scene, to be used as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (Transform t in Hierarchy(root.transform)) objects.Remove(t.gameObject);
            return root;
        }

        public static void Hold(string button) { if (Input.held.Add(button)) Input.down.Add(button); }
        public static void Release(string button) { if (Input.held.Remove(button)) Input.up.Add(button); }

        /// <summary>Runs frames of 1/60 s for the given time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60f); i++) Frame(1f / 60f);
        }

        /// <summary>Everything back to the state before the first scene: objects, scenes, time, input, saves.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects.Clear(); invokes.Clear(); destroys.Clear(); nextFrame.Clear(); scenes.Clear(); contacts.Clear(); Log.Clear();
            activeScene = pendingScene = -1;
            QuitRequested = false;
            Time.Reset(); Input.Reset(); Screen.Reset(); PlayerPrefs.DeleteAll(); Random.Reset();
            Cursor.visible = true;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            EventSystem.current = null;
            GooglePlayGames.PlayGamesPlatform.Reset();
        }

        /// <summary>One frame of the given length: Start, Update, invokes, Start of what they made, triggers, LateUpdate, destroys, scene swap.</summary>
        public static void Frame(float seconds)
        {
            Screen.Apply();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            Action[] later = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action a in later) a();

            StartNew();
            Behaviour[] all = Live();
            foreach (Behaviour b in all)
                if (Running(b) && b.started) Send(b, "Update");

            Invocation[] due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray();
            foreach (Invocation i in due)
            {
                invokes.Remove(i);
                if (i.target.destroyed) continue;
                if (Method(i.target.GetType(), i.method, 0) == null) Debug.Log("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Send(i.target, i.method);
            }

            // What an Update or an invoke made this frame starts before it takes part in physics.
            StartNew();
            // Unity runs physics and the trigger messages in the fixed step before Update; here
            // they come once per frame, after Update and the invokes, with the frame's own
            // deltaTime.
            Physics.Step();
            Triggers();

            foreach (Behaviour b in all)
                if (Running(b) && b.started) Send(b, "LateUpdate");

            KeyValuePair<Object, float>[] ending = destroys.Where(d => d.Value <= Time.time).ToArray();
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in ending) DestroyNow(d.Key);

            if (pendingScene >= 0) SwapScene();
            Input.down.Clear();
            Input.up.Clear();
        }

        // ---- messages ----

        // Start, once, for each running behaviour that has not had it.
        static void StartNew()
        {
            foreach (Behaviour b in Live())
                if (Running(b) && !b.started) { b.started = true; Send(b, "Start"); }
        }

        static Behaviour[] Live() { return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>().ToArray(); }

        static bool Running(Behaviour b) { return !b.destroyed && b.enabledFlag && b.go.activeInHierarchy; }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            (Type, string, int) key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(Behaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        // Sends a message; an exception in it is logged and the frame goes on.
        internal static void Send(Behaviour b, string message, object argument = null)
        {
            MethodInfo m = Method(b.GetType(), message, argument == null ? 0 : 1);
            if (m == null) return;
            try { m.Invoke(b, argument == null ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + message + ": " + e.InnerException.Message); }
        }

        // Awake (once) and OnEnable for each behaviour of an object that has become active.
        static void Wake(GameObject go, bool enableAwoken)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (b.destroyed || !go.activeInHierarchy) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                else if (!enableAwoken) continue;
                if (b.enabledFlag && !b.destroyed && go.activeInHierarchy) Send(b, "OnEnable");
            }
        }

        internal static void Added(Component c)
        {
            // On an object that is already awake, the new behaviour is the only one Wake finds asleep.
            if (!loading && c is Behaviour && objects.Contains(c.go) && c.go.activeInHierarchy) Wake(c.go, false);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value) return;
            b.enabledFlag = value;
            if (!loading && b.awoken && !b.destroyed && b.go.activeInHierarchy) Send(b, value ? "OnEnable" : "OnDisable");
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfFlag == value) return;
            Transform[] wasActive = Hierarchy(go.transform).Where(t => t.gameObject.activeInHierarchy).ToArray();
            go.activeSelfFlag = value;
            if (loading || !objects.Contains(go)) return;
            if (value)
            {
                foreach (Transform t in Hierarchy(go.transform))
                    if (t.gameObject.activeInHierarchy) Wake(t.gameObject, true);
            }
            else
            {
                foreach (Transform t in wasActive)
                    foreach (Behaviour b in t.GetComponents<Behaviour>())
                        if (b.awoken && b.enabledFlag) Send(b, "OnDisable");
            }
        }

        internal static IEnumerable<Transform> Hierarchy(Transform root)
        {
            yield return root;
            foreach (Transform child in root.children.ToArray())
                foreach (Transform t in Hierarchy(child)) yield return t;
        }

        internal static void Later(Action action) { nextFrame.Add(action); }

        internal static void Quit()
        {
            // Frames go on running after this, and the host reads QuitRequested, whereas a built
            // Unity player closes.
            QuitRequested = true;
            foreach (Behaviour b in Live()) Send(b, "OnApplicationQuit");
        }

        // ---- instantiate and destroy ----

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, copies);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (Component c in copies.Values.OfType<Component>()) Remap(c, copies);
            if (!loading)
                foreach (Transform t in Hierarchy(copy.transform))
                    if (t.gameObject.activeInHierarchy) Wake(t.gameObject, false);
            return (T)copies[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfFlag = source.activeSelfFlag };
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.go = copy;
                copy.components.Add(cc);
                copies[c] = cc;
                foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(cc, f.GetValue(c));
                if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
                cc.OnCloned();
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copies).transform.SetParent(copy.transform, false);
            return copy;
        }

        // What a copy takes over: the game's public fields, and the whole state of the engine's own components.
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            // Unity copies public and [SerializeField] fields of types it can serialize and
            // deep-copies lists; this copies every public field as it stands and no private one,
            // so a list or a non-Object array is shared between original and copy.
            bool engine = type.Assembly == typeof(Engine).Assembly;
            for (Type t = type; t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic) yield return f;
        }

        // References inside the copied hierarchy point at the copy.
        static void Remap(Component c, Dictionary<Object, Object> copies)
        {
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                object value = f.GetValue(c);
                if (value is Object o && copies.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                {
                    Array mappedArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) is Object e && copies.TryGetValue(e, out Object m)) mappedArray.SetValue(m, i);
                    f.SetValue(c, mappedArray);
                }
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.NegativeInfinity));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                Transform[] all = Hierarchy(go.transform).ToArray();
                Transform[] active = all.Where(t => t.gameObject.activeInHierarchy).ToArray();
                go.transform.SetParent(null, true);
                Teardown(all, active);
            }
            else if (obj is Component c && !(c is Transform))
            {
                bool running = c is Behaviour b && b.awoken && b.enabledFlag && c.go.activeInHierarchy;
                c.destroyed = true;
                if (running) Send((Behaviour)c, "OnDisable");
                if (c is Behaviour awake && awake.awoken) Send(awake, "OnDestroy");
                c.go.components.Remove(c);
            }
        }

        // Marks the objects destroyed first, then sends OnDisable and OnDestroy.
        static void Teardown(Transform[] all, Transform[] active)
        {
            foreach (Transform t in all)
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
            }
            foreach (Transform t in active)
                foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>())
                    if (b.awoken && b.enabledFlag) Send(b, "OnDisable");
            foreach (Transform t in all)
                foreach (Behaviour b in t.gameObject.components.OfType<Behaviour>())
                    if (b.awoken) Send(b, "OnDestroy");
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // ---- scenes ----

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) Debug.Log("The scene couldn't be loaded: it is not in the build.");
            else pendingScene = index;
        }

        static void SwapScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            Transform[] old = objects.Where(o => !o.persistent && o.transform.parent == null)
                                     .SelectMany(o => Hierarchy(o.transform)).ToArray();
            Teardown(old, old.Where(t => t.gameObject.activeInHierarchy).ToArray());
            contacts.Clear();
            activeScene = index;
            int before = objects.Count;
            loading = true;
            try { scenes[index].Value(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Skip(before).ToArray())
                if (!go.destroyed && go.activeInHierarchy) Wake(go, false);
        }

        // ---- triggers ----

        // Overlapping enabled colliders on active objects: OnTriggerEnter once, then OnTriggerStay, on both sides.
        static void Triggers()
        {
            Collider[] colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                                          .Where(c => c.enabled && !c.destroyed).ToArray();
            Vector3[] centers = colliders.Select(c => c.transform.position).ToArray(), extents = colliders.Select(c => c.HalfExtents).ToArray();
            HashSet<long> now = new HashSet<long>();
            List<Collider[]> pairs = new List<Collider[]>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!Collider.Overlap(centers[i] - centers[j], extents[i] + extents[j]) || Related(a.transform, b.transform)) continue;
                    long key = Math.Min(a.id, b.id) * 1000000L + Math.Max(a.id, b.id);
                    now.Add(key);
                    pairs.Add(new[] { a, b, contacts.Contains(key) ? a : null });
                }
            // No OnTriggerExit is ever sent when a pair stops touching, unlike Unity.
            contacts = now;
            // The side that came into the scene later, a shot say, is told first.
            foreach (Collider[] p in pairs)
            {
                string message = p[2] == null ? "OnTriggerEnter" : "OnTriggerStay";
                // Only the colliders' own objects are told; Unity also sends trigger messages to
                // the object that holds the Rigidbody.
                foreach (Behaviour b in p[1].GetComponents<Behaviour>()) if (!b.destroyed) Send(b, message, p[0]);
                foreach (Behaviour b in p[0].GetComponents<Behaviour>()) if (!b.destroyed) Send(b, message, p[1]);
            }
        }

        // Colliders on one body (an object and its children) do not touch each other.
        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parent) if (t == b) return true;
            for (Transform t = b; t != null; t = t.parent) if (t == a) return true;
            return false;
        }
    }
}
