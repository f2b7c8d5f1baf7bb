// Stand-in for the Unity engine: physics 2D, rendering state, audio, animation, input, camera,
// time, screen, preferences, the application and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        internal Vector2 Center
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            }
        }
        internal abstract Vector2 HalfSize { get; }
        internal abstract bool Contains(Vector2 p);
        internal Vector2 Closest(Vector2 p)
        {
            Vector2 c = Center, h = HalfSize;
            return new Vector2(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y));
        }
        internal bool Overlaps(Collider2D other)
        {
            CircleCollider2D a = this as CircleCollider2D, b = other as CircleCollider2D;
            if (a != null && b != null) return (a.Center - b.Center).magnitude <= a.Radius + b.Radius;
            if (a != null) return a.Contains(other.Closest(a.Center));
            if (b != null) return b.Contains(Closest(b.Center));
            Vector2 d = Center - other.Center, h = HalfSize + other.HalfSize;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
        internal override bool Contains(Vector2 p)
        {
            Vector2 d = p - Center, h = HalfSize;
            return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float Radius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
        internal override Vector2 HalfSize { get { return new Vector2(Radius, Radius); } }
        internal override bool Contains(Vector2 p) { return (p - Center).magnitude <= Radius; }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        /// <summary>The enabled collider under the point nearest the camera; on a tie, the one created last.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored, so only colliders that contain the origin count. Unity
            // instead casts along the direction and also hits colliders further on.
            Collider2D best = null;
            foreach (Collider2D c in World.components.OfType<Collider2D>())
                if (!c.owner.prefab && c.Live && c.Contains(origin) && (best == null || c.transform.position.z <= best.transform.position.z))
                    best = c;
            return new RaycastHit2D { collider = best };
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double startedAt;
        bool playing;
        public bool isPlaying { get { return playing && clip != null && World.time - startedAt < clip.length; } }
        public void Play() { playing = true; startedAt = World.time; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public sealed class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) { events.Add(e); }
    }

    /// <summary>Plays clips by time only: nothing is animated, but events fire when their time is reached.</summary>
    public class Animation : Behaviour
    {
        internal Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        string current;
        float elapsed;

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            clips[newName] = clip;
            if (this.clip == null) this.clip = clip;
        }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            if (!clips.ContainsKey(animation)) return false;
            current = animation;
            elapsed = 0;
            return true;
        }
        public void Stop() { current = null; }
        public void Stop(string name) { if (current == name) current = null; }
        public bool IsPlaying(string name) { return current == name; }
        public bool isPlaying { get { return current != null; } }

        internal void Advance(float dt)
        {
            if (current == null) return;
            AnimationClip c = clips[current];
            float before = elapsed;
            elapsed += dt;
            if (elapsed + 1e-6f >= c.length) current = null;
            foreach (AnimationEvent e in c.events.ToArray())
                if ((e.time > before || before == 0) && e.time <= elapsed + 1e-6f) gameObject.SendMessage(e.functionName);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main
        {
            get
            {
                foreach (Camera c in World.components.OfType<Camera>())
                    if (!c.destroyed && !c.owner.prefab && c.gameObject.activeInHierarchy && c.tag == "MainCamera") return c;
                return null;
            }
        }
        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
        /// <summary>
        /// The mapping is always orthographic and unrotated around the camera position, unlike
        /// Unity, which uses the camera's full projection, perspective included.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 here, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Time
    {
        public static float deltaTime { get { return World.DeltaTime; } }
        public static float time { get { return (float)World.time; } }
    }

    public static class Input
    {
        internal static bool down, up, held;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Only button 0 ever reports a press here, while Unity also reports the other mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        internal static void EndFrame() { down = false; up = false; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and are lost when the process ends, unlike Unity, which
        /// saves them to disk.
        /// </summary>
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            string v;
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public class AsyncOperation : YieldInstruction { }

    public static class Application
    {
        public static void LoadLevel(string name) { World.pendingLoad = name; }
        public static AsyncOperation LoadLevelAsync(string name) { World.pendingLoad = name; return new AsyncOperation(); }
        /// <summary>
        /// The URL is only recorded for Player, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Player.OpenedUrls.Add(url); }
        /// <summary>
        /// Only a flag is set here, whereas a Unity build closes the application.
        /// </summary>
        public static void Quit() { Player.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Player.Logs.Add(text);
            Console.WriteLine(text);
        }
    }
}
