// Stand-in for the engine's components, kept as plain state: Camera, Light, Renderer, Material,
// LineRenderer, ParticleSystem, AudioSource, GUIText, Canvas, the colliders, Rigidbody, Physics and
// LayerMask. Nothing is drawn or heard; each keeps what the scripts set and answers what they ask.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Canvas : Behaviour { }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    // A camera looking straight down on the field: the viewport spans x (across) and z (up the screen).
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

        /// <summary>
        /// Unlike Unity, which uses the camera's rotation and projection, this always projects
        /// straight down along y: a point 2.5 right of a camera with orthographicSize 5 and aspect
        /// 16/9 gives x = 2.5 / 17.78 + 0.5 ≈ 0.64.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.z - c.z) / (2f * orthographicSize) + 0.5f, c.y - p.y);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y - v.z, c.z + (v.y - 0.5f) * 2f * orthographicSize);
        }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset;

        public Material() { }
        public Material(Material source) { colors = new Dictionary<string, Color>(source.colors); mainTextureOffset = source.mainTextureOffset; }

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : Color.white; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        internal override void OnCloned() { material = new Material(material); }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        public Vector3 GetPosition(int index) { return positions[index]; }
        internal override void OnCloned() { base.OnCloned(); positions = (Vector3[])positions.Clone(); }
    }

    public class ParticleSystem : Component
    {
        float duration = 5f;

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public float duration { get { return system.duration; } set { system.duration = value; } }
        }

        public MainModule main { get { return new MainModule(this); } }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }

        // As in the engine, Play, Stop and Pause take the systems on the children along.
        public void Play() { Set(true, false); }
        public void Stop() { Set(false, false); }
        public void Pause() { Set(false, true); }
        /// <summary>
        /// Here alive means playing or paused, so a stopped system is dead at once; Unity counts it
        /// alive while its particles last.
        /// </summary>
        public bool IsAlive() { return isPlaying || isPaused; }

        void Set(bool playing, bool paused)
        {
            foreach (Transform t in Engine.Hierarchy(transform))
                foreach (ParticleSystem p in t.GetComponents<ParticleSystem>()) { p.isPlaying = playing; p.isPaused = paused; }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool detectCollisions = true;
        public Vector3 velocity;
    }

    // Every collider is taken as the box around it, in world axes; any overlap is a trigger contact.
    public abstract class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// These half sizes ignore the object's scale and rotation, both of which Unity applies to
        /// a collider.
        /// </summary>
        internal abstract Vector3 HalfExtents { get; }

        // Two boxes overlap when their centres are apart by no more than their half sizes together.
        internal static bool Overlap(Vector3 d, Vector3 e) { return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z; }

        // Distance along the ray to the box, or -1 when it misses.
        internal float Hit(Ray ray)
        {
            Vector3 min = transform.position - HalfExtents, max = transform.position + HalfExtents;
            float near = 0f, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside a box gives 0 here, so Raycast reports that box; Unity does
            // not hit a collider that contains the ray's origin.
            return near <= far ? near : -1f;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 HalfExtents { get { return Vector3.one * radius; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfExtents { get { return size * 0.5f; } }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        internal override Vector3 HalfExtents
        {
            get
            {
                float along = Math.Max(radius, height * 0.5f);
                return new Vector3(direction == 0 ? along : radius, direction == 1 ? along : radius, direction == 2 ? along : radius);
            }
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Bodies that are not kinematic fall.
        internal static void Step()
        {
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                // Nothing here stops a falling body or pushes bodies apart, whereas Unity's
                // physics resolves contacts between solid colliders.
                if (rb.isKinematic) continue;
                rb.velocity += gravity * Time.deltaTime;
                rb.transform.position += rb.velocity * Time.deltaTime;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Hit(ray);
                if (t >= 0f && t <= hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
            }
            return hitInfo.collider != null;
        }
    }

    // The layers as the project's settings name them.
    public static class LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Shootable" };

        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layers, layerName); }

        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
        }
    }
}
