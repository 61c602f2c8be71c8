// Stand-in for the Unity engine (not the engine itself): the frame loop, time, input, scenes,
// timers and coroutines. Engine is the stand-in's own host API, not Unity API: the example and
// the tests use it to register how each scene is built, run frames and hand in a player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static bool building;
        static int? pendingScene;
        static double fixedTime;
        internal static int activeScene = -1;

        /// <summary>Exceptions thrown by scripts: logged and kept, and the frame goes on, as in the engine.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static event Action<int> SceneLoaded;

        /// <summary>A copy, so scripts may add objects while it is walked.</summary>
        internal static List<GameObject> Objects => objects.ToList();

        class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }

        /// <summary>Registers how the scene with this build index is built.</summary>
        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Loads a scene at once: the old scene's objects end, the new one is built and woken.</summary>
        public static void LoadScene(int buildIndex)
        {
            pendingScene = null;
            foreach (var go in objects.ToList())
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                go.destroyed = true;
            }
            objects.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear(); loads.Clear();
            UI.Graphic.dirty.Clear();
            activeScene = buildIndex;
            building = true;
            try { if (scenes.TryGetValue(buildIndex, out var build)) build(); }
            finally { building = false; }
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy) ActivationChanged(go, true);
            SceneLoaded?.Invoke(buildIndex);
        }

        internal static void RequestScene(int buildIndex) => pendingScene = buildIndex;

        /// <summary>Runs one frame, at Application.targetFrameRate or else 60 a second: Starts, fixed steps, Update, animators, coroutines and timers, LateUpdate.</summary>
        public static void Frame()
        {
            float rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60f;
            // Every frame lasts exactly 1/rate seconds scaled by timeScale, however long it takes
            // to run, unlike Unity, which measures the real time between frames; at 60 frames a
            // second and timeScale 0.05, deltaTime is 0.05 / 60, about 0.00083.
            Time.frameDelta = Time.timeScale / rate;
            Time.unscaledDeltaTime = 1f / rate;
            RunStarts();
            fixedTime += Time.frameDelta;
            // Catch-up stops after 20 fixed steps, and what is left in fixedTime carries over to
            // later frames, unlike Unity, which bounds catch-up by Time.maximumDeltaTime.
            for (int steps = 0; Time.fixedDeltaTime > 0 && fixedTime >= Time.fixedDeltaTime && steps < 20; steps++)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    Broadcast("FixedUpdate");
                    contacts.RemoveAll(c => !Touches(c.a, c.b));
                    foreach (var (a, b) in contacts.ToList())
                        if (Touches(a, b)) Touch("OnTriggerStay", a, b);
                }
                finally { Time.inFixedStep = false; }
            }
            Broadcast("Update");
            foreach (var animator in Object.FindObjectsOfType<Animator>()) Guard(() => animator.Tick(Time.deltaTime));
            Time.now += Time.frameDelta;
            foreach (var co in coroutines.ToList())
                if (coroutines.Contains(co) && Time.frameCount >= co.resumeFrame && Time.now >= co.resumeAt) Step(co);
            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.now < inv.due) continue;
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                Send(inv.owner, inv.method);
            }
            Broadcast("LateUpdate");
            foreach (var g in UI.Graphic.dirty.ToList()) Guard(() => g.Rebuild(UI.CanvasUpdate.PreRender));
            UI.Graphic.dirty.Clear();
            Time.frameCount++;
            Time.realtimeSinceStartup += Time.unscaledDeltaTime;
            Input.EndFrame();
            foreach (var op in loads.ToList())
            {
                // Progress here rises by 0.3 a frame and reaches 0.9 on the third, whatever the
                // scene, unlike Unity, where it follows the actual loading; the switch comes in a
                // later frame and ends that frame's walk at once.
                if (op.progress < 0.9f) op.progress = ++op.steps >= 3 ? 0.9f : op.steps * 0.3f;
                else if (op.allowSceneActivation) { LoadScene(op.buildIndex); op.progress = 1f; op.isDone = true; return; }
            }
            if (pendingScene is int next) LoadScene(next);
        }

        public static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Frame(); }

        public static void PressKey(KeyCode key) => Input.keys.Add(key);
        public static void MouseDown(Vector2 position) { Input.mousePosition = position; Input.held = Input.down = true; }
        public static void MouseUp(Vector2 position) { Input.mousePosition = position; Input.held = false; Input.up = true; }

        /// <summary>Collider a enters trigger b: b's scripts hear it first, then a's. A disabled collider or an inactive object touches nothing.</summary>
        public static void TriggerEnter(Collider a, Collider b) { if (!Touches(a, b)) return; contacts.Add((a, b)); Touch("OnTriggerEnter", a, b); }

        public static void TriggerExit(Collider a, Collider b) { contacts.Remove((a, b)); if (Touches(a, b)) Touch("OnTriggerExit", a, b); }

        static bool Touches(Collider a, Collider b) =>
            a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;

        /// <summary>Sends OnApplicationPause to every script, as when the app goes to the background.</summary>
        public static void ApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);

        /// <summary>Ends every object and clears time, input, timers and saved preferences held in memory.</summary>
        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear(); loads.Clear(); Errors.Clear();
            UI.Graphic.dirty.Clear();
            pendingScene = null; activeScene = -1; fixedTime = 0; QuitRequested = false;
            Time.Reset(); Input.EndFrame(); Input.held = false; PlayerPrefs.Unload();
            AudioListener.volume = 1; AudioListener.pause = false;
            RenderSettings.skybox = new Material(); RenderSettings.fogColor = Color.white;
            Application.internetReachability = NetworkReachability.NotReachable; Application.targetFrameRate = -1;
        }

        static void Touch(string message, Collider a, Collider b)
        {
            foreach (var mb in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, a);
            foreach (var mb in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(mb, message, b);
        }

        static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (var mb in Live())
                    if (!mb.started) { mb.started = true; any = true; Send(mb, "Start"); }
            }
        }

        static IEnumerable<MonoBehaviour> Live() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(mb => mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy);

        static void Broadcast(string message, params object[] args)
        {
            // Live is walked lazily, so a script switched off earlier in the pass is skipped.
            foreach (var mb in Live())
                if (mb.started) Send(mb, message, args);
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void WithActivation(Transform root, Action change)
        {
            var before = root.Subtree().Select(t => (t.gameObject, t.gameObject.activeInHierarchy)).ToList();
            change();
            foreach (var (go, was) in before)
                if (go.activeInHierarchy != was) ActivationChanged(go, !was);
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (building) return;
            // An object that goes inactive leaves its contacts, with no OnTriggerExit.
            if (!active) contacts.RemoveAll(c => c.a.gameObject == go || c.b.gameObject == go);
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                    if (mb.enabled && go.activeInHierarchy) Send(mb, "OnEnable");
                }
                else if (mb.awoken)
                {
                    if (mb.enabled) Send(mb, "OnDisable");
                    coroutines.RemoveAll(c => c.owner == mb);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && !building && c.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                if (mb.enabled) Send(mb, "OnEnable");
            }
        }

        /// <summary>Calls a script's method by name, public or private, if it has one.</summary>
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            if (mb.gameObject.destroyed) return;
            var key = (mb.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = mb.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method != null) Guard(() => method.Invoke(mb, args));
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Errors.Add(inner);
                Console.Error.WriteLine(inner);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + delay, rate = rate });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more || co.owner.gameObject.destroyed) { coroutines.Remove(co); return; }
            co.resumeFrame = Time.frameCount + 1;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }

        /// <summary>Copies an object with its children and components; references inside the copy point into it.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool outer = building;
            building = true;
            GameObject root;
            try
            {
                root = CloneTree(original.transform, null, map);
                root.name = original.name + "(Clone)";
                foreach (var copy in map.Values.OfType<Component>()) Remap(copy, map);
            }
            finally { building = outer; }
            if (!building)
                foreach (var t in root.transform.Subtree())
                    if (t.gameObject.activeInHierarchy) ActivationChanged(t.gameObject, true);
            return root;
        }

        static GameObject CloneTree(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.GetType()) { tag = source.tag };
            go.SetActive(source.gameObject.activeSelf);
            if (parent != null) go.transform.parent = parent;
            go.transform.localPosition = source.localPosition;
            go.transform.localRotation = source.localRotation;
            go.transform.localScale = source.localScale;
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (var c in source.gameObject.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                (copy as Animator)?.AfterClone();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.children.ToList()) CloneTree(child, go.transform, map);
            return go;
        }

        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            for (var t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(copy);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(copy, mapped);
                    else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                    {
                        var remapped = (Object[])array.Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] != null && map.TryGetValue(array[i], out var m)) remapped[i] = m;
                        f.SetValue(copy, remapped);
                    }
                }
        }
    }

    public static class Time
    {
        internal static float frameDelta = 1f / 60f;
        internal static bool inFixedStep;
        internal static double now;

        /// <summary>The frame's scaled step; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float unscaledDeltaTime { get; internal set; } = 1f / 60f;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        /// <summary>
        /// Inside FixedUpdate this is still the frame's time, unlike Unity, where Time.time there
        /// returns Time.fixedTime.
        /// </summary>
        public static float time => (float)now;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }

        internal static void Reset()
        {
            frameDelta = unscaledDeltaTime = 1f / 60f;
            timeScale = 1f; fixedDeltaTime = 0.02f; now = 0; frameCount = 0; realtimeSinceStartup = 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool down, held, up;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 is modelled, so any other button never reads as pressed.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        internal static void EndFrame() { keys.Clear(); down = up = false; }
    }

    public class AsyncOperation
    {
        internal int buildIndex, steps;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        /// <summary>While false, progress stops at exactly 0.9.</summary>
        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };

        /// <summary>The switch happens at the end of the current frame.</summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestScene(sceneBuildIndex);

        /// <summary>
        /// mode is ignored here, as in LoadScene above, so an additive load still ends every object
        /// of the old scene, unlike Unity, which keeps them.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            var op = new AsyncOperation { buildIndex = sceneBuildIndex };
            Engine.loads.Add(op);
            return op;
        }
    }
}
