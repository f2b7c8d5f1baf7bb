// Stand-in for the Unity engine: the one shared world that runs messages, coroutines, animations,
// triggers, destruction and scene loads, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class World
    {
        /// <summary>
        /// Each Step moves time forward by exactly this amount, so every frame is 1/60 s; in Unity,
        /// Time.deltaTime changes with the real frame rate.
        /// </summary>
        public const float DeltaTime = 1f / 60f;
        static long serials;
        public static long NextSerial() { return ++serials; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<Component> components = new List<Component>();
        public static readonly List<Coroutine> coroutines = new List<Coroutine>();
        public static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        public static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<Action> nextFrame = new List<Action>();
        public static double time;
        public static int frame;
        public static bool makingPrefab, building;
        public static string sceneName = "", pendingLoad;
        static readonly List<Component> pending = new List<Component>();
        static Collider2D pressed;

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) g.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            objects.Clear(); components.Clear(); coroutines.Clear(); destroyQueue.Clear(); touching.Clear();
            pending.Clear(); scenes.Clear(); nextFrame.Clear();
            time = 0; frame = 0; sceneName = ""; pendingLoad = null; pressed = null; building = makingPrefab = false;
        }

        // ---- messages ----
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        public static MethodInfo FindMethod(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[key] = m;
        }

        public static object Call(Component c, string name, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Player.Fail(c, name, e.InnerException); return null; }
        }

        // ---- activation ----
        static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform t in g.transform.children.ToArray())
                foreach (GameObject x in Tree(t.gameObject)) yield return x;
        }

        public static void ChangeActivation(GameObject root, Action change)
        {
            var tree = Tree(root).ToList();
            var before = tree.Select(g => g.activeInHierarchy).ToList();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                if (g.activeInHierarchy == before[i] || g.prefab) continue;
                foreach (Component c in g.components.ToArray())
                    if (before[i]) Deactivate(c);
                    else if (g.activeInHierarchy) Activate(c);
            }
        }

        public static void Activate(Component c)
        {
            if (c.owner.prefab) return;
            if (building) { pending.Add(c); return; }
            Animation a = c as Animation;
            if (a != null && a.playAutomatically && a.clip != null) a.Play();
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || c.destroyed) return;
            if (!m.awoken) { m.awoken = true; Call(m, "Awake", null); }
            if (m.enabled && m.gameObject.activeInHierarchy && !m.destroyed) Call(m, "OnEnable", null);
        }

        static void Deactivate(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m == null || !m.awoken) return;
            foreach (Coroutine r in m.coroutines.ToArray()) Finish(r);
            if (m.enabled) Call(m, "OnDisable", null);
        }

        // ---- coroutines ----
        public static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Player.Fail(c.owner, c.methodName ?? "coroutine", e); more = false; }
            if (!more || c.done) { Finish(c); return; }
            object y = c.routine.Current;
            c.resumeFrame = frame + 1;
            c.resumeAt = 0;
            // Only a Coroutine or a WaitForSeconds makes the routine wait longer. Any other
            // yielded value, such as WaitForEndOfFrame or WaitUntil, resumes on the next frame
            // here, whereas Unity does what those instructions ask.
            c.waitingFor = y as Coroutine;
            WaitForSeconds w = y as WaitForSeconds;
            if (w != null) c.resumeAt = time + w.seconds - 1e-6;
        }

        public static void Finish(Coroutine c)
        {
            c.done = true;
            c.owner.coroutines.Remove(c);
            coroutines.Remove(c);
        }

        // ---- cloning ----
        public static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            bool wasPrefab = makingPrefab;
            makingPrefab = true;
            GameObject copy = CopyTree(source, map);
            makingPrefab = wasPrefab;
            foreach (var pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (GameObject g in Tree(copy).ToList()) g.prefab = false;
            foreach (GameObject g in Tree(copy).ToList())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Activate(c);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            g.tag = source.tag;
            if (!source.activeSelf) g.SetActive(false);
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.parent = g.transform;
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    // For script types only public fields are copied, so a private field marked
                    // SerializeField keeps its default in the clone, unlike Unity's Instantiate,
                    // which copies it.
                    if (!engine && !f.IsPublic) continue;
                    if (f.IsInitOnly) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            Behaviour b = from as Behaviour;
            if (b != null) ((Behaviour)to).enabled = b.enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            Array a = value as Array;
            if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Arrays of other element types, and all lists, come back as the same instance, so the
            // clone shares them with its source and a List of objects still points at the source's
            // objects; Unity's Instantiate gives the clone its own copies, with references
            // remapped.
            return value;
        }

        // ---- destruction ----
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray()) { if (active) Deactivate(c); KillComponent(c); }
                g.destroyed = true;
                if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
                objects.Remove(g);
                return;
            }
            Component comp = (Component)o;
            if (comp.owner.activeInHierarchy) Deactivate(comp);
            KillComponent(comp);
            comp.owner.components.Remove(comp);
        }

        static void KillComponent(Component c)
        {
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null) { Call(m, "OnDestroy", null); foreach (Coroutine r in m.coroutines.ToArray()) Finish(r); }
            c.destroyed = true;
            components.Remove(c);
        }

        // ---- scenes ----
        public static void Build(string name, Action builder)
        {
            sceneName = name;
            building = true;
            try { builder(); }
            finally { building = false; }
            var awake = pending.Distinct().ToList();
            pending.Clear();
            foreach (Component c in awake) if (!c.destroyed && c.owner.activeInHierarchy) Activate(c);
        }

        static void LoadPending()
        {
            string name = pendingLoad;
            pendingLoad = null;
            Action builder;
            if (!scenes.TryGetValue(name, out builder))
                throw new InvalidOperationException("Scene '" + name + "' is not registered with Player.Register.");
            var roots = objects.Where(g => !g.destroyed && !g.prefab && g.transform.parentTransform == null && !g.keep).ToList();
            // As in Unity, every unloaded object gets OnDisable before any of them is destroyed.
            foreach (GameObject g in roots) g.SetActive(false);
            foreach (GameObject g in roots) DestroyNow(g);
            Build(name, builder);
        }

        // ---- the frame ----
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m != null && !m.destroyed && m.awoken && m.enabled && m.gameObject.activeInHierarchy) yield return m;
            }
        }

        static void Starting(MonoBehaviour m)
        {
            if (m.started) return;
            m.started = true;
            Call(m, "Start", null);
        }

        public static void Step()
        {
            frame++;
            time += DeltaTime;
            Action[] queued = nextFrame.ToArray();
            nextFrame.Clear();
            if (pendingLoad != null) LoadPending();
            foreach (Action a in queued)
                try { a(); }
                catch (Exception e) { Player.Fail(null, "callback", e); }
            foreach (MonoBehaviour m in Live()) Starting(m);
            Pointer();
            foreach (MonoBehaviour m in Live())
            {
                Starting(m);
                if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) Call(m, "Update", null);
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame >= c.resumeFrame && time >= c.resumeAt && (c.waitingFor == null || c.waitingFor.done))
                    Resume(c);
            foreach (Component c in components.ToArray())
            {
                Animation a = c as Animation;
                if (a != null && !a.destroyed && a.enabled && a.gameObject.activeInHierarchy) a.Advance(DeltaTime);
            }
            // Trigger messages are sent here after Update and the coroutines. In Unity they come
            // from the physics step, which runs before Update.
            Triggers();
            foreach (var d in destroyQueue.ToArray())
                if (d.Value <= time + 1e-9) { destroyQueue.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
        }

        static void Pointer()
        {
            if (Input.down)
            {
                Camera cam = Camera.main;
                pressed = cam == null ? null : Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
                if (pressed != null) pressed.gameObject.SendMessage("OnMouseDown");
            }
            else if (Input.held && pressed != null && !pressed.destroyed) pressed.gameObject.SendMessage("OnMouseDrag");
            if (Input.up && pressed != null)
            {
                if (!pressed.destroyed) pressed.gameObject.SendMessage("OnMouseUp");
                pressed = null;
            }
        }

        static void Triggers()
        {
            var all = components.OfType<Collider2D>().Where(c => !c.destroyed && !c.owner.prefab).ToList();
            var now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // A pair counts when either collider is a trigger, with no Rigidbody2D needed,
                    // whereas Unity sends trigger messages only when at least one of the two has a
                    // Rigidbody2D.
                    if (a.owner == b.owner || !(a.isTrigger || b.isTrigger) || !a.Live || !b.Live) continue;
                    if (a.Overlaps(b)) now.Add(Tuple.Create(a, b));
                }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList())
            {
                touching.Remove(p);
                if (p.Item1.destroyed || p.Item2.destroyed) continue;
                p.Item1.gameObject.SendMessage("OnTriggerExit2D", p.Item2);
                p.Item2.gameObject.SendMessage("OnTriggerExit2D", p.Item1);
            }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList())
            {
                touching.Add(p);
                p.Item1.gameObject.SendMessage("OnTriggerEnter2D", p.Item2);
                p.Item2.gameObject.SendMessage("OnTriggerEnter2D", p.Item1);
            }
        }
    }
}
