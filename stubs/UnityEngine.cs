// Stand-in for the Unity engine (UnityEngine): plain objects, no rendering. The host drives the
// frame loop through PlayerLoop, and time is simulated per frame. A prefab is a recipe that
// Instantiate runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            GameObject.Building++;
            GameObject clone;
            try
            {
                clone = original.Recipe();
            }
            finally
            {
                GameObject.Building--;
            }
            clone.transform.SetParent(parent);
            clone.GoLive();
            return clone;
        }

        public static void Destroy(GameObject gameObject)
        {
            // Unity puts off Destroy until after the current frame's update loop, but here the
            // object and its subtree are torn down and leave the scene at once, OnDisable and
            // OnDestroy included.
            gameObject.Destroy();
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return PlayerLoop.Roots.SelectMany(root => root.ActiveInChildren<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        // Above zero while a recipe runs: what it makes is not in the scene until Instantiate ends.
        internal static int Building;
        internal readonly List<Component> Components = new List<Component>();
        internal bool Live;
        internal readonly Func<GameObject> Recipe;

        public GameObject(string name) : this(name, null)
        {
            if (Building > 0)
            {
                return;
            }
            Live = true;
            PlayerLoop.Roots.Add(this);
        }

        private GameObject(string name, Func<GameObject> recipe)
        {
            this.name = name;
            Recipe = recipe;
            transform = new Transform {gameObject = this};
        }

        // A prefab, or an asset that stays out of the scene.
        public static GameObject Prefab(string name, Func<GameObject> recipe)
        {
            return new GameObject(name, recipe);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T {gameObject = this};
            Components.Add(component);
            if (Live && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                behaviour.Enable();
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            var was = activeInHierarchy;
            activeSelf = value;
            if (Live && was != activeInHierarchy)
            {
                Notify(value);
            }
        }

        internal void GoLive()
        {
            foreach (var child in Tree())
            {
                child.Live = true;
            }
            if (transform.parent == null)
            {
                PlayerLoop.Roots.Add(this);
            }
            if (activeInHierarchy)
            {
                Notify(true);
            }
        }

        internal void Destroy()
        {
            if (Live && activeInHierarchy)
            {
                Notify(false);
            }
            foreach (var child in Tree())
            {
                foreach (var behaviour in child.Components.OfType<MonoBehaviour>())
                {
                    behaviour.Remove();
                }
                child.Live = false;
            }
            transform.SetParent(null);
            PlayerLoop.Roots.Remove(this);
        }

        internal IEnumerable<T> ActiveInChildren<T>()
        {
            return activeSelf
                ? Components.OfType<T>().Concat(transform.Children.SelectMany(child => child.gameObject.ActiveInChildren<T>()))
                : Enumerable.Empty<T>();
        }

        private List<GameObject> Tree()
        {
            return new[] {this}.Concat(transform.Children.SelectMany(child => child.gameObject.Tree())).ToList();
        }

        // Wakes and enables, or disables, the behaviours of a subtree whose active state changed.
        private void Notify(bool on)
        {
            foreach (var behaviour in Components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                {
                    behaviour.Enable();
                }
                else
                {
                    behaviour.Disable();
                }
            }
            foreach (var child in transform.Children.ToList().Where(child => child.gameObject.activeSelf))
            {
                child.gameObject.Notify(on);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        /// <summary>
        /// Unity's SetParent keeps the world position by changing localPosition, and it sends
        /// OnEnable or OnDisable when the new parent changes whether the object is active. This
        /// stub does neither. A live object moved to the root is not added back to the scene roots,
        /// though Unity makes it a root object.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.Children.Remove(this);
            parent = newParent;
            newParent?.Children.Add(this);
            if (gameObject.Live && newParent != null)
            {
                PlayerLoop.Roots.Remove(gameObject);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it calls no OnEnable or OnDisable as Unity's property
        /// does. While it is false, Frame pauses the behaviour's coroutines, which in Unity keep
        /// running.
        /// </summary>
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.Live && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private readonly List<IEnumerator> _coroutines = new List<IEnumerator>();
        private bool _awake;
        internal bool Started;

        public void StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive object and logs an error, but here
            // the first step runs whatever the object's state.
            if (routine.MoveNext())
            {
                _coroutines.Add(routine);
            }
        }

        internal void Enable()
        {
            if (!_awake)
            {
                _awake = true;
                PlayerLoop.Behaviours.Add(this);
                Call("Awake");
            }
            if (enabled)
            {
                Call("OnEnable");
            }
        }

        internal void Disable()
        {
            _coroutines.Clear();
            if (enabled)
            {
                Call("OnDisable");
            }
        }

        internal void Remove()
        {
            if (PlayerLoop.Behaviours.Remove(this))
            {
                Call("OnDestroy");
            }
        }

        internal void AdvanceCoroutines()
        {
            foreach (var routine in _coroutines.ToList())
            {
                if (!(routine.Current is YieldInstruction wait && wait.Waiting) && !Run(routine.MoveNext))
                {
                    _coroutines.Remove(routine);
                }
            }
        }

        // Calls one of the messages the engine sends (Awake, Start, Update, ...) if the script has it;
        // like the engine, it logs an exception and goes on.
        internal void Call(string message)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            if (method != null)
            {
                Run(() =>
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return true;
                });
            }
        }

        private static bool Run(Func<bool> step)
        {
            try
            {
                return step();
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("{0}", e);
                return false;
            }
        }
    }

    // The Unity player's loop, driven by the host.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();

        public static IReadOnlyList<GameObject> RootObjects
        {
            get { return Roots; }
        }

        // True while a web request is on its way.
        public static bool Busy
        {
            get { return WWW.Busy; }
        }

        // A new run of the player: the last scene is quit, time starts again and PlayerPrefs are read anew.
        public static void Start()
        {
            foreach (var root in Roots.ToList())
            {
                root.Destroy();
            }
            Time.time = 0;
            PlayerPrefs.Load();
        }

        public static void Frame(float deltaTime)
        {
            Time.time += deltaTime;
            var behaviours = Behaviours.ToList();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.Started && behaviour.isActiveAndEnabled))
            {
                behaviour.Started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(behaviour => behaviour.isActiveAndEnabled))
            {
                behaviour.Call("Update");
            }
            foreach (var behaviour in behaviours.Where(behaviour => behaviour.isActiveAndEnabled))
            {
                behaviour.AdvanceCoroutines();
            }
            Input.Clear();
        }
    }

    public class YieldInstruction
    {
        internal virtual bool Waiting
        {
            get { return false; }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        private readonly float _until;

        public WaitForSeconds(float seconds)
        {
            _until = Time.time + seconds;
        }

        internal override bool Waiting
        {
            get { return Time.time < _until; }
        }
    }

    // There is no time scale here, so real time and game time are the same.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds)
        {
        }
    }

    // A real HTTP GET. HttpClient honours the http_proxy setting.
    public class WWW : YieldInstruction
    {
        private static readonly List<Task> Requests = new List<Task>();
        private readonly Task<string> _request;

        public WWW(string url)
        {
            _request = Get(url);
            Requests.Add(_request);
        }

        internal static bool Busy
        {
            get
            {
                Requests.RemoveAll(request => request.IsCompleted);
                return Requests.Count > 0;
            }
        }

        public string text
        {
            get { return _request.IsCompleted ? _request.Result : string.Empty; }
        }

        internal override bool Waiting
        {
            get { return !_request.IsCompleted; }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        private async Task<string> Get(string url)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    return await client.GetStringAsync(url);
                }
            }
            catch (Exception e)
            {
                // Unity's WWW keeps a failure in its error property, but here it is only logged
                // and text reads empty.
                Debug.LogErrorFormat("WWW {0}: {1}", url, e.Message);
                return string.Empty;
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape
    }

    // The device's keys: the host presses one, and it is down for the next frame.
    public static class Input
    {
        private static readonly HashSet<KeyCode> Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return Down.Contains(key);
        }

        public static void Press(KeyCode key)
        {
            Down.Add(key);
        }

        internal static void Clear()
        {
            Down.Clear();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Log("Error: " + string.Format(format, args));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed here, while Unity reports the actual screen or window size in pixels.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public enum SystemLanguage
    {
        Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Korean, Russian, Unknown
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.GetFullPath("data"); }
        }

        // The language of the process's culture.
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                if (culture.TwoLetterISOLanguageName == "zh")
                {
                    return culture.Name == "zh" ? SystemLanguage.Chinese
                        : culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")
                            ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }
                return Enum.TryParse(CultureInfo.GetCultureInfo(culture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language)
                    ? language : SystemLanguage.Unknown;
            }
        }
    }

    public static class QualitySettings
    {
        private static int _level;

        public static int GetQualityLevel()
        {
            return _level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            _level = index;
        }
    }

    // Kept in the data folder (Application.persistentDataPath), one "key<TAB>value" a line.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _prefs;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, string> Prefs
        {
            get
            {
                return _prefs ?? (_prefs = File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
                    : new Dictionary<string, string>());
            }
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out var value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            // Values stay only in memory until Save, and PlayerLoop.Start drops unsaved ones,
            // while Unity also writes PlayerPrefs out when the application quits.
            Prefs[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        internal static void Load()
        {
            _prefs = null;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing aloud: there is no speaker here, so what it plays goes to the log.
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Here isPlaying stays true until Stop, while in Unity it turns false once a clip that
            // does not loop has played to its end.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("sound: " + clip.name);
        }
    }

    public static class Resources
    {
        // The prefabs the host registered, by path.
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        // Text assets are the files shipped under Assets/Resources/ beside the program. No art ships: an
        // image, sprite, clip or font is a blank placeholder named after its path.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                return Prefabs.TryGetValue(path, out var prefab) ? prefab as T : null;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
                var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                return file == null ? null : new TextAsset {name = path, text = File.ReadAllText(file)} as T;
            }
            if (typeof(T) == typeof(Image))
            {
                var image = GameObject.Prefab(path, null).AddComponent<Image>();
                image.sprite = new Sprite {name = path};
                return image as T;
            }
            // Unity gives null for a path with no asset, but here every other type gets a new
            // placeholder whatever the path, so such a load never fails.
            var art = (T)Activator.CreateInstance(typeof(T));
            art.name = path;
            return art;
        }
    }
}
