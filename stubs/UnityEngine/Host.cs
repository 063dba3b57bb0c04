// Stand-in for the Unity engine (not Unity itself): the host class. It plays the engine's part for
// the example and the tests: scenes from a registered build list, frames, input, and the messages
// (collisions, triggers, application pause and quit) the engine would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<GameObject> objects = new();
        static readonly List<Coroutine> coroutines = new();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new();
        static readonly List<(Object obj, double at)> destroys = new();
        static readonly Dictionary<string, Object> resources = new();
        internal static readonly List<(string name, Action build)> scenes = new();
        static List<Component> pendingAwake;
        static AsyncOperation pendingLoad;
        static int pendingScene;
        static float fixedTime;
        internal static int activeScene = -1;

        /// <summary>Clears everything: objects, scenes, time, input and PlayerPrefs in memory.</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); errors.Clear(); invokes.Clear(); destroys.Clear(); resources.Clear(); scenes.Clear();
            pendingAwake = null; pendingLoad = null; activeScene = -1; fixedTime = 0;
            Time.now = Time.sinceLoad = Time.real = 0; Time.deltaTime = 0;
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Input.Reset(); PlayerPrefs.Unload(); GUI.lastLabel = null;
            Screen.width = 720; Screen.height = 1280; Screen.sleepTimeout = SleepTimeout.SystemSetting; Physics2D.ignored.Clear(); Application.Reset();
        }

        // ---- scenes and building ----
        public static int AddScene(string name, Action build) { scenes.Add((name, build)); return scenes.Count - 1; }

        /// <summary>Runs code that creates objects as a scene holds them: Awake and OnEnable run once it returns,
        /// after every field was set, as when Unity loads a scene.</summary>
        public static void Build(Action build)
        {
            bool outer = pendingAwake == null;
            if (outer) pendingAwake = new List<Component>();
            try { build(); }
            finally
            {
                if (outer)
                {
                    var list = pendingAwake; pendingAwake = null;
                    foreach (Component c in list) if (c.gameObject.activeInHierarchy && !c.destroyed) Wake(c);
                }
            }
        }

        public static void LoadScene(int index)
        {
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            activeScene = index;
            Time.sinceLoad = 0;
            Debug.Log($"[host] scene {index} '{scenes[index].name}' loaded");
            Build(scenes[index].build);
        }

        internal static AsyncOperation RequestLoad(int index)
        {
            // An index outside the build list throws here, and an unknown name reaches this check
            // as -1. Unity's LoadSceneAsync logs an error and returns null instead.
            if (index < 0 || index >= scenes.Count) throw new ArgumentException($"Scene {index} is not in the build list.");
            pendingScene = index;
            return pendingLoad = new AsyncOperation();
        }

        /// <summary>Marks an object (and its children) as an asset such as a prefab: it is not in the scene,
        /// gets no messages, survives scene loads and can be instantiated.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndBelow()) { objects.Remove(t.gameObject); t.gameObject.isAsset = true; }
            pendingAwake?.RemoveAll(c => c.gameObject.isAsset);
            return go;
        }

        /// <summary>Places an asset where Resources.Load finds it.</summary>
        public static void AddResource(string path, Object asset) => resources[path] = asset;
        internal static Object Resource(string path) => resources.TryGetValue(path, out var o) ? o : null;

        // ---- frames ----
        /// <summary>Runs frames of dt seconds of real time each (scaled by Time.timeScale for the game);
        /// by default one fixed step long, so FixedUpdate sees every key press.</summary>
        public static void Step(int frames = 1, float dt = 0.02f)
        {
            for (int i = 0; i < frames; i++) Frame(dt);
        }
        public static void Seconds(float seconds, float dt = 0.02f) => Step(Math.Max(1, (int)Math.Ceiling(seconds / dt - 1e-4)), dt);

        static void Frame(float dt)
        {
            Time.real += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += (double)dt * Time.timeScale;
            Time.sinceLoad += (double)dt * Time.timeScale;
            Input.BeginFrame();
            // Scripts that a Start creates start in the same frame, before any update.
            for (int n = 0; n < 10; n++)
            {
                var starting = Running().Where(m => !m.started).ToList();
                if (starting.Count == 0) break;
                foreach (MonoBehaviour m in starting) if (!m.started && m.enabled && Alive(m)) { m.started = true; Call(m, "Start"); }
            }
            fixedTime += Time.deltaTime;
            // At most eight fixed steps run per frame, and any time left over stays in fixedTime.
            // Unity bounds this catch-up through Time.maximumDeltaTime instead.
            for (int n = 0; fixedTime >= Time.fixedDeltaTime && n < 8; n++)
            {
                fixedTime -= Time.fixedDeltaTime;
                // During FixedUpdate, Time.deltaTime keeps the frame's value here, while Unity
                // returns Time.fixedDeltaTime inside FixedUpdate.
                foreach (MonoBehaviour m in Running()) if (m.started && Alive(m)) Call(m, "FixedUpdate");
            }
            foreach (MonoBehaviour m in Running()) if (m.started && Alive(m)) Call(m, "Update");
            // A coroutine that Start or Update started this frame and that yielded null is resumed
            // here in the same frame, because a null wait counts as ready. Unity resumes it only
            // after the next frame's Update.
            foreach (Coroutine c in coroutines.ToList()) if (!c.done && !(c.waiting is WaitForEndOfFrame)) Advance(c, false);
            foreach (var inv in invokes.Where(v => v.at <= Time.now).ToList())
            {
                invokes.Remove(inv);
                if (Alive(inv.owner)) Call(inv.owner, inv.method);
            }
            foreach (MonoBehaviour m in Running()) if (m.started && Alive(m)) Call(m, "LateUpdate");
            foreach (MonoBehaviour m in Running()) if (m.started && Alive(m)) Call(m, "OnGUI");
            foreach (Coroutine c in coroutines.ToList()) if (!c.done && c.waiting is WaitForEndOfFrame) Advance(c, true);
            foreach (var d in destroys.Where(v => v.at <= Time.now).ToList())
            {
                destroys.Remove(d);
                if (Alive(d.obj)) DestroyNow(d.obj);
            }
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            // The requested scene loads at the end of the same frame, and the operation jumps
            // straight to done with progress 1. In Unity an asynchronous load takes several frames
            // and its progress rises gradually.
            if (pendingLoad != null)
            {
                var op = pendingLoad; pendingLoad = null;
                LoadScene(pendingScene);
                op.progress = 1; op.isDone = true;
            }
        }

        static bool Alive(Object o) => Object.Alive(o);
        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();
        static List<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && m.awoken).ToList();

        // ---- lifecycle ----
        internal static void Register(GameObject g) => objects.Add(g);

        internal static void Added(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (pendingAwake != null) pendingAwake.Add(c);
            else if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (c is MonoBehaviour m && !m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
                if (m.enabled && Alive(m) && m.gameObject.activeInHierarchy) Call(m, "OnEnable");
            }
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            if (g.isAsset) return;
            foreach (Transform t in g.transform.SelfAndBelow())
            {
                if (!t.gameObject.active) continue;
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (c is not MonoBehaviour m) continue;
                    if (nowActive)
                    {
                        if (pendingAwake != null && !m.awoken) { if (!pendingAwake.Contains(m)) pendingAwake.Add(m); }
                        else if (!m.awoken) Wake(m);
                        else if (m.enabled) Call(m, "OnEnable");
                    }
                    else
                    {
                        StopCoroutines(k => k.owner == m);
                        if (m.awoken && m.enabled) Call(m, "OnDisable");
                    }
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, double at) => destroys.Add((obj, at));

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform t in g.transform.SelfAndBelow().Reverse())
                {
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c, t.gameObject.activeInHierarchy);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (obj is Component c && c is not Transform)
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour m)
            {
                StopCoroutines(k => k.owner == m);
                if (m.awoken && active && m.enabled) Call(m, "OnDisable");
                if (m.awoken) Call(m, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- reflection calls ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var mi)) return mi;
            for (Type k = t; k != null && mi == null; k = k.BaseType)
                mi = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = mi;
        }

        /// <summary>Exceptions that scripts threw, as Unity's console would show them.</summary>
        public static readonly List<string> errors = new();
        static void LogException(Exception e, string where)
        {
            errors.Add(where + ": " + e.GetType().Name + ": " + e.Message);
            Console.WriteLine($"{e.GetType().Name} in {where}: {e.Message}\n{e.StackTrace}");
        }

        internal static void Call(MonoBehaviour m, string name, object arg = null)
        {
            MethodInfo mi = Method(m.GetType(), name);
            if (mi == null) return;
            object[] args = mi.GetParameters().Length == 1 ? new[] { arg } : null;
            object r;
            // As in Unity, an exception in one script is logged and the frame goes on.
            try { r = mi.Invoke(m, args); }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                LogException(e.InnerException, m.GetType().Name + "." + name);
                return;
            }
            if (r is IEnumerator routine) StartCoroutine(m, routine);
        }

        /// <summary>Sends a message to every script on the object, as the engine does (disabled scripts too).</summary>
        public static void Send(GameObject g, string message, object arg = null)
        {
            if (!Alive(g) || !g.activeInHierarchy) return;
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) if (Alive(m) && m.awoken) Call(m, message, arg);
        }

        /// <summary>Sends a message to every script in the scene.</summary>
        public static void Broadcast(string message, object arg = null)
        {
            foreach (GameObject g in Live()) Send(g, message, arg);
        }

        public static void Collide(GameObject a, GameObject b) => Collide(a, b, Vector2.up);
        /// <summary>A collision between a and b; normal is the contact normal as a sees it.</summary>
        public static void Collide(GameObject a, GameObject b, Vector2 normal, string phase = "Enter")
        {
            if (Off(a) || Off(b)) return;
            Send(a, "OnCollision" + phase + "2D", new Collision2D(b, normal));
            Send(b, "OnCollision" + phase + "2D", new Collision2D(a, -normal));
        }
        /// <summary>Object other enters (phase Enter, Stay, Exit) the trigger collider of trigger.</summary>
        public static void Trigger(GameObject trigger, GameObject other, string phase = "Enter")
        {
            if (Off(trigger) || Off(other)) return;
            Send(trigger, "OnTrigger" + phase + "2D", other.GetComponent<Collider2D>());
            Send(other, "OnTrigger" + phase + "2D", trigger.GetComponent<Collider2D>());
        }

        // The engine sends no collision or trigger message through a disabled collider.
        static bool Off(GameObject g) { Collider2D c = g.GetComponent<Collider2D>(); return c != null && !c.enabled; }

        public static void Pause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void Focus(bool focus) => Broadcast("OnApplicationFocus", focus);
        /// <summary>The application ends: OnApplicationQuit, then PlayerPrefs are written.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            coroutines.Add(c);
            Run(c);
            return c;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(which).ToList()) c.done = true;
        }

        internal static void Invoke(MonoBehaviour m, string method, float time) => invokes.Add((m, method, Time.now + time));

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.waiting)
            {
                case null: return true;
                case WaitForSeconds _: return Time.now >= c.resumeAt;
                case WaitForEndOfFrame _: return endOfFrame;
                case Coroutine other: return other.done;
                case AsyncOperation op: return op.isDone;
                case WWW w: return w.isDone;
                default: return true;
            }
        }

        static void Advance(Coroutine c, bool endOfFrame)
        {
            if (!Alive(c.owner)) { c.done = true; return; }
            if (Ready(c, endOfFrame)) Run(c);
        }

        static void Run(Coroutine c)
        {
            while (!c.done && c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { c.done = true; LogException(e, c.owner.GetType().Name + " coroutine"); return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.now + w.seconds;
                return;
            }
            c.done = true;
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, null, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && from is not Transform) CopyFields(from, (Component)pair.Value, map);
            foreach (Transform t in copy.transform.SelfAndBelow())
            {
                objects.Add(t.gameObject);
                foreach (Component c in t.gameObject.components) if (c is not Transform) Added(c);
            }
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, active = src.active };
            var t = (Transform)Activator.CreateInstance(src.transform.GetType());
            t.gameObject = g;
            g.components.Add(t);
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (src.transform is RectTransform r) { ((RectTransform)t).anchoredPosition = r.anchoredPosition; ((RectTransform)t).sizeDelta = r.sizeDelta; }
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            map[src] = g; map[src.transform] = t;
            foreach (Component c in src.components.Skip(1))
            {
                var k = (Component)Activator.CreateInstance(c.GetType());
                k.gameObject = g;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map);
            return g;
        }

        static readonly Assembly engine = typeof(Host).Assembly;

        // Copies what Unity serializes: public fields of the game's scripts, and the engine components' state.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type k = from.GetType(); k != typeof(Component); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly) continue;
                    // Only public fields of the game's scripts are copied. Unity's Instantiate
                    // also copies private fields marked SerializeField, and it skips field types
                    // it cannot serialize, such as Dictionary, whose reference is copied here.
                    if (k.Assembly != engine && !f.IsPublic) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object x in l) list.Add(Remap(x, map));
                    return list;
                // Other reference-type values, such as instances of serializable classes, are
                // shared between the clone and the original. Unity gives the clone its own copy of
                // serialized nested objects.
                default: return v;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Host.scenes.Count;
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Host.RequestLoad(sceneBuildIndex);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.RequestLoad(Host.scenes.FindIndex(s => s.name == sceneName));
    }
}
