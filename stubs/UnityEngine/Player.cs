// Stand-in for the Unity engine: the host side. Whoever plays the engine's part (the example, a
// test) registers scene builders, loads scenes, steps frames, feeds pointer and key input, makes
// prefabs and sprites, and resets the world. Nothing in src/ calls it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly List<string> Logs = new List<string>();
        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static bool UnityAdsReady;
        public static int UnityAdsShown;

        /// <summary>Destroys every object and scene registration; keepPrefs keeps PlayerPrefs, as a new launch does.</summary>
        public static void Reset(bool keepPrefs = false)
        {
            World.Reset();
            if (!keepPrefs) PlayerPrefs.values.Clear();
            Logs.Clear(); OpenedUrls.Clear(); Errors.Clear();
            QuitRequested = UnityAdsReady = false;
            UnityAdsShown = 0;
            Input.keys.Clear();
            Input.down = Input.up = Input.held = false;
            Random.rng = new System.Random(0);
        }

        /// <summary>Runs an action at the start of the next frame, for the stand-ins of outside services.</summary>
        public static void NextFrame(Action action) { World.nextFrame.Add(action); }

        public static void Seed(int seed) { Random.rng = new System.Random(seed); }

        public static void Register(string sceneName, Action builder) { World.scenes[sceneName] = builder; }

        /// <summary>Loads a registered scene and runs that first frame: Awake and OnEnable for its objects, then Start.</summary>
        public static void Load(string sceneName)
        {
            World.pendingLoad = sceneName;
            Step();
        }

        public static string Scene { get { return World.sceneName; } }
        public static float Time { get { return (float)World.time; } }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) World.Step(); }
        public static void Run(float seconds) { Step((int)Math.Ceiling(seconds / World.DeltaTime - 1e-4)); }

        /// <summary>An object outside the scene: it gets no messages until Instantiate makes an active copy.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            World.makingPrefab = true;
            try { return new GameObject(name, components); }
            finally { World.makingPrefab = false; }
        }

        public static Sprite Sprite(string name) { return new Sprite(name); }
        public static Sprite[] Sprites(string prefix, int count)
        {
            var s = new Sprite[count];
            for (int i = 0; i < count; i++) s[i] = new Sprite(prefix + i);
            return s;
        }
        public static AudioClip Clip(string name, float seconds = 1f) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }

        public static Vector3 ToScreen(Vector2 world) { return Camera.main.WorldToScreenPoint(world); }

        /// <summary>Presses the pointer at a world point and runs that frame.</summary>
        public static void Press(Vector2 world) { PressScreen(ToScreen(world)); }
        public static void PressScreen(Vector2 screen)
        {
            Input.mousePosition = screen;
            Input.down = Input.held = true;
            Step();
        }
        /// <summary>Moves the held pointer to a world point in even steps, one frame each.</summary>
        public static void Move(Vector2 world, int frames = 10) { MoveScreen(ToScreen(world), frames); }
        public static void MoveScreen(Vector2 screen, int frames = 10)
        {
            Vector2 from = Input.mousePosition;
            for (int i = 1; i <= frames; i++)
            {
                Input.mousePosition = from + (screen - from) * ((float)i / frames);
                Step();
            }
        }
        public static void Release()
        {
            Input.held = false;
            Input.up = true;
            Step();
        }
        public static void Tap(Vector2 world) { Press(world); Release(); }
        public static void Drag(Vector2 from, Vector2 to, int frames = 10) { Press(from); Move(to, frames); Release(); }

        public static void HoldKey(KeyCode key, bool held)
        {
            if (held) Input.keys.Add(key); else Input.keys.Remove(key);
        }

        internal static void Fail(Object where, string method, Exception e)
        {
            string text = (where == null ? "?" : where.GetType().Name) + "." + method + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Errors.Add(text);
            Console.Error.WriteLine(text);
        }
    }
}
