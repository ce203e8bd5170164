// Stand-in for Unity's player loop: lifecycle messages, frames, coroutines, Invoke, deferred
// Destroy and scene loading. StandIn is the one stand-in-only API: the host registers scene
// builders and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        /// <summary>Registers the builder that creates scene `index` (-1: no build index) named `name`.</summary>
        public static void RegisterScene(int index, string name, Action build) => Runtime.scenes.Add((index, name, build));
        /// <summary>Loads a scene at once and wakes its objects, as Unity's first scene.</summary>
        public static void LoadSceneNow(object scene) { Runtime.pendingScene = scene; Runtime.LoadPending(); }
        /// <summary>Runs one frame of `dt` seconds.</summary>
        public static void Frame(float dt = 1f / 60f) => Runtime.Frame(dt);
        /// <summary>Runs frames at 60 per second for `seconds`.</summary>
        public static void Wait(float seconds) { for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)); i++) Frame(); }
        /// <summary>A UI prefab asset: a template with a RectTransform, kept out of the scene (no messages, not found by Find).</summary>
        public static GameObject Prefab(string name) { GameObject go = new GameObject(name, true); Runtime.MakeAsset(go); return go; }
        /// <summary>Destroys every object, so that a test starts from nothing.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Runtime.roots.ToList()) Runtime.DestroyNow(go);
            Runtime.scenes.Clear(); Runtime.pendingScene = null; Runtime.delayed.Clear(); Errors.Clear();
            Input.pressed.Clear(); PlayerPrefs.Reload(); Resources.Unload();
        }
        public static IEnumerable<GameObject> Roots => Runtime.roots;
        /// <summary>Exceptions thrown by lifecycle messages, logged as Unity logs them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
    }

    internal static class Runtime
    {
        internal class Invocation { public string method; public float time; }

        internal static readonly List<(int index, string name, Action build)> scenes = new List<(int, string, Action)>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> delayed = new List<GameObject>();
        internal static object pendingScene;
        internal static int suspended;
        internal static (int index, string name) active = (-1, "");

        internal static void Register(GameObject go) => roots.Add(go);
        internal static void MakeAsset(GameObject go) { roots.Remove(go); go.asset = true; }
        internal static void AddRoot(GameObject go) { if (!go.asset && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);
        internal static bool InScene(GameObject go) => !go.destroyed && !go.transform.root.gameObject.asset;

        internal static IEnumerable<GameObject> AllGameObjects() => roots.ToList().SelectMany(r => r.transform.Walk()).Select(t => t.gameObject);

        internal static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject root in roots.ToList())
            {
                if (parts.Length > 1)
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else
                {
                    Transform t = root.transform.Walk().FirstOrDefault(x => x.gameObject.name == path && x.gameObject.activeInHierarchy);
                    if (t != null) return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>A method by name; with `arg`, the overload whose one parameter takes it, as the inspector stores it.</summary>
        internal static MethodInfo Method(object target, string name, object arg = null)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && (arg == null || x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)));
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Calls a method (a message such as Awake, an Invoke, an animation event) by name if the object has one:
        /// parameterless, or with `arg` its one parameter.</summary>
        internal static void Message(object target, string name, object arg = null)
        {
            MethodInfo m = Method(target, name, arg);
            if (m == null || m.GetParameters().Length != (arg == null ? 0 : 1)) return;
            Guard(target, name, () => Call(target, m, arg == null ? null : new[] { arg }));
        }

        /// <summary>As in Unity, an exception in a message, Invoke, coroutine or animation event is logged and the game goes on.</summary>
        internal static void Guard(object target, string name, Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                StandIn.Errors.Add(e);
                Console.Error.WriteLine(e.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.Message);
            }
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                return null;
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (suspended == 0 && InScene(c.gameObject) && c.gameObject.activeInHierarchy) Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Message(mb, "OnEnable");
        }

        /// <summary>Wakes every active behaviour under `go` that has not been woken, in creation order.</summary>
        internal static void WakeTree(GameObject go)
        {
            HashSet<GameObject> tree = new HashSet<GameObject>(go.transform.Walk().Select(t => t.gameObject));
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (!mb.awoken && !mb.destroyed && tree.Contains(mb.gameObject) && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (suspended > 0 || !InScene(go)) return;
            foreach (Transform t in go.transform.Walk().ToList())
            {
                if (t.gameObject.activeInHierarchy != nowActive) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    if (nowActive) Wake(mb);
                    else if (mb.awoken)
                    {
                        mb.StopAllCoroutines();
                        if (mb.enabled) Message(mb, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (!(b is MonoBehaviour mb) || suspended > 0 || !InScene(b.gameObject)) return;
            if (enabled) Wake(mb);
            else if (mb.awoken) Message(mb, "OnDisable");
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform t in go.transform.Walk().Reverse().ToList())
                foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            foreach (Transform t in go.transform.Walk().ToList()) t.go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                mb.StopAllCoroutines();
                if (mb.enabled && c.gameObject.activeInHierarchy) Message(mb, "OnDisable");
            }
            if (c is MonoBehaviour b) behaviours.Remove(b);
            c.destroyed = true;
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && InScene(mb.gameObject) && mb.gameObject.activeInHierarchy;

        static void StartNew()
        {
            foreach (MonoBehaviour mb in behaviours.ToList())
                if (Runs(mb) && mb.awoken && !mb.started) { mb.started = true; Message(mb, "Start"); }
        }

        internal static void Frame(float dt)
        {
            Time.deltaTime = dt;
            StartNew();
            // FixedUpdate runs exactly once per frame whatever dt is, unlike Unity, which runs it
            // at its fixed time step, zero or more times per frame. LateUpdate is never sent here.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour mb in behaviours.ToList())
                    if (Runs(mb) && mb.started) Message(mb, message);
                if (message == "FixedUpdate") Rigidbody2D.Step();
            }
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (mb.destroyed || !InScene(mb.gameObject) || !mb.gameObject.activeInHierarchy) continue;
                foreach (Invocation inv in mb.invokes.ToList())
                {
                    inv.time -= dt;
                    if (inv.time > 0) continue;
                    mb.invokes.Remove(inv);
                    // A missing method is skipped silently, whereas Unity logs an error that the
                    // invoked method couldn't be called.
                    Message(mb, inv.method);
                }
                foreach (Coroutine c in mb.coroutines.ToList()) Guard(mb, "coroutine", () => { try { c.Advance(mb, dt); } catch { c.done = true; throw; } });
                mb.coroutines.RemoveAll(c => c.done);
            }
            Animator.Tick(dt);
            foreach (GameObject go in delayed.ToList())
            {
                delayed.Remove(go);
                DestroyNow(go);
            }
            Input.pressed.Clear();
            // Save is called every frame here, whereas Unity's player writes preferences only when
            // Save is called or the application quits.
            PlayerPrefs.Save();
            if (pendingScene == null) return;
            LoadPending();
            // The game's scene load starts its objects before the player can act on it, as Unity's next frame does.
            StartNew();
        }

        internal static void LoadPending()
        {
            if (pendingScene == null) return;
            object wanted = pendingScene;
            pendingScene = null;
            var scene = scenes.FirstOrDefault(s => wanted is int i ? s.index == i : s.name == (string)wanted);
            // Unity logs this message and stays in the current scene, while here it is thrown out
            // of Frame or LoadSceneNow. The pending request is already cleared and no object has
            // been destroyed yet.
            if (scene.build == null) throw new ArgumentException("Scene '" + wanted + "' couldn't be loaded because it has not been added to the build settings");
            foreach (GameObject go in roots.ToList()) if (!go.keepOnLoad) DestroyNow(go);
            delayed.RemoveAll(d => d.destroyed);
            active = (scene.index, scene.name);
            List<GameObject> before = roots.ToList();
            suspended++;
            try { scene.build(); }
            finally { suspended--; }
            foreach (GameObject root in roots.Except(before).ToList()) WakeTree(root);
        }
    }

    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float wait;
        Coroutine waitingFor;
        internal bool done;

        internal Coroutine(IEnumerator routine) { stack.Push(routine); }

        internal void Advance(MonoBehaviour owner, float dt)
        {
            if (done) return;
            if (waitingFor != null && !waitingFor.done) return;
            wait -= dt;
            if (wait > 0) return;
            Step(owner);
        }

        internal void Step(MonoBehaviour owner)
        {
            wait = 0; waitingFor = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds w) wait = w.seconds;
                else if (y is Coroutine c) waitingFor = c;
                else if (y is IEnumerator nested) { stack.Push(nested); continue; }
                return;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Runtime.pendingScene = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Runtime.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { buildIndex = Runtime.active.index, name = Runtime.active.name };
    }
}
