// Stand-in for the Unity engine (not Unity itself): physics bodies and colliders (no simulation:
// the host moves bodies and sends the messages), rendering, camera, audio and animation state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool isKinematic;
        /// <summary>A force acts over one fixed step: velocity changes by force / mass * fixedDeltaTime.</summary>
        public void AddForce(Vector2 force) { if (!isKinematic) velocity += force * (Time.fixedDeltaTime / mass); }
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public PhysicsMaterial2D sharedMaterial;
        /// <summary>Centred on the object, as large as its scale (one unit square at scale 1).</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }
    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) }; }
    public class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> paths = new() { new Vector2[0] };
        public Vector2[] points { get => paths[0]; set => paths = new List<Vector2[]> { value }; }
        public int pathCount
        {
            get => paths.Count;
            set { while (paths.Count < value) paths.Add(new Vector2[0]); if (paths.Count > value) paths.RemoveRange(value, paths.Count - value); }
        }
        public void SetPath(int index, Vector2[] pts) => paths[index] = pts;
    }

    public struct ContactPoint2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 normal { get; internal set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint2D[] contacts { get; }
        /// <summary>What the receiver sees: the other object, and the contact normal pointing to the receiver.</summary>
        public Collision2D(GameObject other, Vector2 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { collider = other.GetComponent<Collider2D>(), normal = normal } };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D h) => h.collider != null;
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new();
        public const int AllLayers = -1;
        public static void IgnoreLayerCollision(int a, int b) => IgnoreLayerCollision(a, b, true);
        public static void IgnoreLayerCollision(int a, int b, bool ignore)
        {
            var k = (Math.Min(a, b), Math.Max(a, b));
            if (ignore) ignored.Add(k); else ignored.Remove(k);
        }
        public static bool GetIgnoreLayerCollision(int a, int b) => ignored.Contains((Math.Min(a, b), Math.Max(a, b)));

        static IEnumerable<Collider2D> Colliders(int mask) =>
            Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0);

        /// <summary>
        /// Tests each enabled collider's bounds box rather than its shape, as Unity would, and
        /// returns the one the segment enters first; a start point inside a box counts as a hit at
        /// 0.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = AllLayers)
        {
            Collider2D best = null; float bestT = float.MaxValue;
            foreach (Collider2D c in Colliders(layerMask))
            {
                float? t = Segment(c.bounds, start, end);
                if (t.HasValue && t.Value < bestT) { bestT = t.Value; best = c; }
            }
            return new RaycastHit2D { collider = best };
        }

        /// <summary>A zero direction asks which collider holds the origin point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = AllLayers)
        {
            if (direction == Vector2.zero)
            {
                Collider2D c = Colliders(layerMask).FirstOrDefault(k => k.bounds.Contains2D(origin));
                return new RaycastHit2D { collider = c };
            }
            direction.Normalize();
            return Linecast(origin, origin + direction * Math.Min(distance, 1e5f), layerMask);
        }

        public static bool IsTouching(Collider2D a, Collider2D b) =>
            a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy && a.bounds.Intersects(b.bounds);

        // Where along start..end (0..1) the segment enters the box, or null when it misses.
        static float? Segment(Bounds b, Vector2 s, Vector2 e)
        {
            float t0 = 0, t1 = 1;
            float[] p = { s.x, s.y }, d = { e.x - s.x, e.y - s.y }, lo = { b.min.x, b.min.y }, hi = { b.max.x, b.max.y };
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(d[i]) < 1e-9) { if (p[i] < lo[i] || p[i] > hi[i]) return null; continue; }
                float a = (lo[i] - p[i]) / d[i], c = (hi[i] - p[i]) / d[i];
                if (a > c) (a, c) = (c, a);
                t0 = Math.Max(t0, a); t1 = Math.Min(t1, c);
                if (t0 > t1) return null;
            }
            return t0;
        }
    }

    // ---- rendering ----
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        internal byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal void Load(byte[] bytes)
        {
            data = bytes;
            // A PNG holds its size in the IHDR chunk.
            if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
                height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
            }
        }
    }

    public static class ImageConversion
    {
        /// <summary>
        /// Always returns true, and Unity would return false for bytes it cannot decode. Here the
        /// bytes are only stored, and only a PNG's width and height are read from them.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data) { tex.Load(data); return true; }
        /// <summary>
        /// Returns the bytes last loaded, or an empty array, rather than encoding the pixels as
        /// Unity does.
        /// </summary>
        public static byte[] EncodeToPNG(this Texture2D tex) => tex.data ?? new byte[0];
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// rect and pivot are ignored.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class Material : Object
    {
        public readonly Dictionary<string, Vector2> offsets = new();
        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material sharedMaterial = new Material();
        [NonSerialized] bool ownMaterial;
        /// <summary>The renderer's own copy of its material, made at first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    var copy = new Material();
                    foreach (var kv in sharedMaterial.offsets) copy.offsets[kv.Key] = kv.Value;
                    sharedMaterial = copy; ownMaterial = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; ownMaterial = true; }
        }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        [NonSerialized] float? setAspect;
        /// <summary>From the screen, unless set.</summary>
        public float aspect { get => setAspect ?? (float)Screen.width / Screen.height; set => setAspect = value; }
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                               c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3(((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, w.z - c.z);
        }
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false again, whereas in Unity it ends when the system stops.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Animator : Behaviour
    {
        public string state = "";
        readonly Dictionary<string, object> parameters = new();
        /// <summary>
        /// No controller runs, unlike Unity's Animator, so state changes only when code sets it.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
    }

    public class Animation : Behaviour
    {
        public string clip = "default";
        public bool isPlaying { get; private set; }
        public string playing { get; private set; }
        public void Play() => Play(clip);
        public void Play(string name) { playing = name; isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // ---- audio ----
    public class AudioClip : Object
    {
        public float length { get; }
        public bool isReadyToPlay => true;
        /// <summary>
        /// Unity's AudioClip has no public constructor, since clips come from assets or
        /// AudioClip.Create; this stub sets the name and length directly.
        /// </summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        [NonSerialized] float started = -1;
        [NonSerialized] bool paused;
        public static readonly List<(string clip, float volume)> played = new();
        public bool isPlaying => started >= 0 && !paused && clip != null && (loop || Time.realtimeSinceStartup < started + clip.length);
        public void Play()
        {
            started = Time.realtimeSinceStartup; paused = false;
            if (clip != null) played.Add((clip.name, volume));
        }
        public void Pause() { paused = true; }
    }

    // ---- immediate-mode GUI ----
    public enum TextAnchor { UpperLeft = 0 }
    public class GUIStyleState { public Color textColor; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }
    public static class GUI
    {
        public static string lastLabel;
        /// <summary>
        /// Draws nothing, unlike Unity's GUI.Label, and only keeps the last text.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { lastLabel = text; }
    }
}
