// Stand-in for Unity's services: PlayerPrefs (a file in persistentDataPath), Application, Debug,
// Resources (JSON assets under Resources/), Input, Sprite, audio, Animator, Rigidbody2D with its collision
// messages, BoxCollider2D and Collision2D.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string loadedFrom;
        static bool dirty;

        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null || loadedFrom != FilePath) Reload();
                return prefs;
            }
        }

        internal static void Reload()
        {
            Save();
            loadedFrom = FilePath;
            prefs = new Dictionary<string, object>();
            if (!File.Exists(loadedFrom)) return;
            foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(loadedFrom)).RootElement.EnumerateObject())
            {
                JsonElement v = p.Value[1];
                switch (p.Value[0].GetString())
                {
                    case "i": prefs[p.Name] = v.GetInt32(); break;
                    case "f": prefs[p.Name] = v.GetSingle(); break;
                    default: prefs[p.Name] = v.GetString(); break;
                }
            }
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            dirty = true;
        }

        /// <summary>Stand-in: written at the end of every frame, as Unity writes them on quit.</summary>
        public static void Save()
        {
            if (prefs == null || !dirty) return;
            dirty = false;
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(prefs.ToDictionary(p => p.Key,
                p => new object[] { p.Value is int ? "i" : p.Value is float ? "f" : "s", p.Value })));
        }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) dirty = true; }
    }

    public static class Application
    {
        /// <summary>The folder named by PERSISTENT_DATA_PATH (made if missing), as Unity's always exists.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-save");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>
        /// Fixed at 1.0 in this stub and assignable, where Unity's Application.version reports the
        /// version set in the player settings and cannot be set.
        /// </summary>
        public static string version = "1.0";
        public static bool isQuitting;
        /// <summary>
        /// Only prints the address to the console, where Unity's OpenURL hands it to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
        /// <summary>
        /// Only raises isQuitting for the host to read, where Unity's Application.Quit ends the
        /// player.
        /// </summary>
        public static void Quit() => isQuitting = true;
    }

    public class Logger { public bool logEnabled = true; }

    public static class Debug
    {
        public static Logger unityLogger = new Logger();
        public static void Log(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine(message); }
        /// <summary>
        /// Warnings and errors go through Log, so all three are written alike to standard error,
        /// without the separate log types Unity records.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);
    }

    /// <summary>Assets: every .json under Resources/ (beside the binaries) is an array of assets,
    /// each an object naming its class in "m_Script" with its serialized fields by name.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object[]> loaded = new Dictionary<string, Object[]>();

        internal static void Unload() => loaded.Clear();

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .SelectMany(Load).Where(systemTypeInstance.IsInstanceOfType).ToArray();
        }

        static Object[] Load(string file)
        {
            if (loaded.TryGetValue(file, out Object[] assets)) return assets;
            List<Object> list = new List<Object>();
            foreach (JsonElement e in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateArray())
            {
                string script = e.GetProperty("m_Script").GetString();
                Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(script)).FirstOrDefault(x => x != null)
                    ?? throw new InvalidDataException(file + ": no class " + script);
                Object asset = (Object)Activator.CreateInstance(t);
                asset.name = Path.GetFileNameWithoutExtension(file) + list.Count;
                foreach (JsonProperty p in e.EnumerateObject())
                {
                    if (p.Name == "m_Script") continue;
                    FieldInfo f = Cloner.SerializedFields(t).FirstOrDefault(x => x.Name == p.Name) ?? throw new InvalidDataException(file + ": " + script + " has no field " + p.Name);
                    f.SetValue(asset, Convert(p.Value, f.FieldType));
                }
                Cloner.FillDefaults(asset);
                list.Add(asset);
            }
            foreach (Object asset in list) Runtime.Message(asset, "Awake");
            return loaded[file] = list.ToArray();
        }

        static object Convert(JsonElement v, Type t)
        {
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                Array a = Array.CreateInstance(et, v.GetArrayLength());
                int i = 0;
                foreach (JsonElement x in v.EnumerateArray()) a.SetValue(Convert(x, et), i++);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                System.Collections.IList l = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (JsonElement x in v.EnumerateArray()) l.Add(Convert(x, t.GetGenericArguments()[0]));
                return l;
            }
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(bool)) return v.GetBoolean();
            return System.Convert.ChangeType(v.GetDouble(), t);
        }
    }

    public enum KeyCode { Escape = 27 }

    public struct Touch { public Vector2 position; }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        /// <summary>Stand-in: the host presses a key for the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// Never reports a touch in this stub, unlike Unity on a touch screen.
        /// </summary>
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }

    public class Sprite : Object { }

    public static class AudioListener { public static bool pause; }

    /// <summary>There is no audio output: playing a sound does nothing.</summary>
    public class AudioSource : Behaviour { public void Play() { } }

    /// <summary>A collider: its object's rectangle.</summary>
    public class BoxCollider2D : Component { }

    /// <summary>Moved by the game's own scripts. In the physics step after FixedUpdate, when its object's rectangle first
    /// touches another active object's BoxCollider2D, its scripts get OnCollisionEnter2D naming that object.</summary>
    public class Rigidbody2D : Component
    {
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        [NonSerialized] List<GameObject> touching = new List<GameObject>();

        public Rigidbody2D() { bodies.Add(this); }

        internal static void Step()
        {
            bodies.RemoveAll(b => b.destroyed);
            foreach (Rigidbody2D body in bodies.Where(b => Runtime.InScene(b.gameObject) && b.gameObject.activeInHierarchy).ToList())
            {
                List<GameObject> now = Runtime.AllGameObjects().Where(g => g != body.gameObject && g.activeInHierarchy
                    && g.GetComponent<BoxCollider2D>() != null && Touch((RectTransform)body.transform, (RectTransform)g.transform)).ToList();
                foreach (GameObject other in now.Except(body.touching))
                    foreach (MonoBehaviour mb in body.GetComponents<MonoBehaviour>()) Runtime.Message(mb, "OnCollisionEnter2D", new Collision2D { gameObject = other });
                body.touching = now;
            }
        }

        static bool Touch(RectTransform a, RectTransform b)
        {
            Vector2 d = Centre(b) - Centre(a), reach = (a.sizeDelta + b.sizeDelta) / 2;
            return Mathf.Abs(d.x) <= reach.x && Mathf.Abs(d.y) <= reach.y;
        }

        static Vector2 Centre(RectTransform r) => (Vector2)r.position + Vector2.Scale(r.sizeDelta, new Vector2(0.5f, 0.5f) - r.pivot);
    }

    public class Collision2D { public GameObject gameObject; }

    /// <summary>Records the state played and the bools set. A clip's animation events are attached by the scene with
    /// AddEvent and fire, after the clip's delay, on the animator's GameObject.</summary>
    public class Animator : Behaviour
    {
        [Serializable]
        public class ClipEvent { public string key; public string method; public float delay; }

        public List<ClipEvent> events = new List<ClipEvent>();
        public bool fireEvents = true;
        [NonSerialized] public string state = "";
        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] List<(ClipEvent e, float left)> pending = new List<(ClipEvent, float)>();
        static readonly List<Animator> ticking = new List<Animator>();

        public void AddEvent(string key, string method, float delay) => events.Add(new ClipEvent { key = key, method = method, delay = delay });

        void Fire(string key)
        {
            List<ClipEvent> mine = events.Where(e => e.key == key).ToList();
            if (mine.Count == 0) return;
            pending.Clear();
            foreach (ClipEvent e in mine) pending.Add((e, e.delay));
            if (!ticking.Contains(this)) ticking.Add(this);
        }

        public void Play(string stateName, int layer) { state = stateName; Fire(stateName); }
        public void SetTrigger(string name) => Fire(name);
        public void SetBool(string name, bool value) { bools[name] = value; Fire(name + "=" + value.ToString().ToLower()); }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;

        internal static void Tick(float dt)
        {
            foreach (Animator a in ticking.ToList())
            {
                if (a.destroyed || !Runtime.InScene(a.gameObject)) { ticking.Remove(a); continue; }
                if (!a.isActiveAndEnabled) continue;
                for (int i = 0; i < a.pending.Count; i++) a.pending[i] = (a.pending[i].e, a.pending[i].left - dt);
                foreach (var p in a.pending.Where(p => p.left <= 0).ToList())
                {
                    a.pending.Remove(p);
                    if (!a.fireEvents) continue;
                    foreach (MonoBehaviour mb in a.gameObject.GetComponents<MonoBehaviour>()) Runtime.Message(mb, p.e.method);
                }
                if (a.pending.Count == 0) ticking.Remove(a);
            }
        }
    }
}
