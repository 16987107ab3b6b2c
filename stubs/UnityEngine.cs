// Stands in for the Unity engine (UnityEngine): objects, components, hierarchy, coroutines, scenes, player services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal int _id;
        [NonSerialized] internal string _name = "";
        [NonSerialized] internal bool _destroyed;

        public Object()
        {
            _id = ++Engine.NextId;
            Engine.Objects.Add(this);
        }

        public string name
        {
            get { return this is Component c ? c._gameObject._name : _name; }
            set { if (this is Component c) c._gameObject._name = value; else _name = value; }
        }

        static bool IsNull(Object o) => (object)o == null || o._destroyed;

        // Unity's equality: a destroyed object equals null.
        public static bool operator ==(Object x, Object y)
        {
            if ((object)x == null) return IsNull(y);
            if ((object)y == null) return x._destroyed;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;
        public override int GetHashCode() => _id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Unity's GameObject.Find also accepts a hierarchy path with "/". Here the whole string
        /// must equal one object's name.
        /// </summary>
        public static Object FindObjectOfType(Type type) =>
            Engine.Objects.FirstOrDefault(o => !o._destroyed && type.IsInstanceOfType(o) && Engine.ActiveInScene(o));
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original);
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?._gameObject;
            Engine.Root(go)._kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> _components = new List<Component>();
        [NonSerialized] internal bool _activeSelf = true;
        [NonSerialized] internal string _tag = "Untagged";
        [NonSerialized] internal bool _kept;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            _name = name;
            _components.Add(new Transform { _gameObject = this });
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)_components[0];
        public string tag => _tag;
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform._parent == null || transform._parent._gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == _activeSelf) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)Engine.AddComponent(this, typeof(T));
        public Component GetComponent(Type type) => _components.FirstOrDefault(c => type.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public static GameObject Find(string name) =>
            Engine.Objects.OfType<GameObject>().FirstOrDefault(g => !g._destroyed && g._name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject _gameObject;
        [NonSerialized] internal bool _filled;

        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;
        public T GetComponent<T>() => _gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive) =>
            Engine.Tree(_gameObject, includeInactive).SelectMany(g => g._components).OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Engine.Tree(_gameObject, includeInactive).SelectMany(g => g._components).OfType<T>().ToArray();
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (value == _enabled) return;
                _enabled = value;
                if (this is MonoBehaviour mb) Engine.EnabledChanged(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool _pending, _awoken, _enabledCalled, _started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        // Keeps the world position, rotation and scale, as Unity's SetParent(parent) does.
        public void SetParent(Transform parent)
        {
            bool was = _gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Attach(parent);
            position = pos;
            rotation = rot;
            _localScale = parent == null ? scale : Vector3.InverseScale(scale, parent.lossyScale);
            Engine.ActiveChanged(_gameObject, was);
        }

        internal void Attach(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        internal Vector3 lossyScale => _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : Vector3.Add(_parent.position, _parent.rotation * Vector3.Scale(_parent.lossyScale, _localPosition)); }
            set { _localPosition = _parent == null ? value : Vector3.InverseScale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : Quaternion.Multiply(_parent.rotation, _localRotation); }
            set { _localRotation = _parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(_parent.rotation), value); }
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetSiblingIndex(int index)
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            // With no parent this returns without a change, whereas Unity reorders a root object
            // among the scene's roots.
            _parent._children.Insert(Math.Max(0, Math.Min(index, _parent._children.Count)), this);
        }

        /// <summary>
        /// The children are copied first, so a loop that reparents children still visits each one
        /// once. Unity's enumerator reads the live list, where that can skip children.
        /// </summary>
        public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 _sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; } }
        public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; } }
        public Vector2 pivot { get { return _pivot; } set { _pivot = value; } }
        public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }

        // The anchor reference point is taken to be the parent's pivot, so anchoredPosition is the local x/y.
        public Vector2 anchoredPosition
        {
            get { return _localPosition; }
            set { _localPosition = new Vector3(value.x, value.y, _localPosition.z); }
        }

        public Rect rect
        {
            get
            {
                var p = _parent as RectTransform;
                Rect pr = (object)p == null ? default(Rect) : p.rect;
                float w = _sizeDelta.x + (_anchorMax.x - _anchorMin.x) * pr.width;
                float h = _sizeDelta.y + (_anchorMax.y - _anchorMin.y) * pr.height;
                return new Rect(-_pivot.x * w, -_pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                _sizeDelta = _sizeDelta - offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, new Vector2(1f - _pivot.x, 1f - _pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(_sizeDelta, new Vector2(1f - _pivot.x, 1f - _pivot.y)); }
            set
            {
                Vector2 offset = value - offsetMax;
                _sizeDelta = _sizeDelta + offset;
                anchoredPosition = anchoredPosition + Vector2.Scale(offset, _pivot);
            }
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }     // no animation controllers are loaded
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Unity's Camera.main is the first enabled camera tagged "MainCamera". This stub ignores
        /// tags and takes any enabled, active camera.
        /// </summary>
        public static Camera main => (Camera)Engine.Objects.FirstOrDefault(o => o is Camera c && !c._destroyed && c.enabled && Engine.ActiveInScene(c));
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;    // no projection: screen and world coincide
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour { }

    public sealed class CanvasGroup : Behaviour
    {
        float _alpha = 1f;
        public float alpha { get { return _alpha; } set { _alpha = value; } }
    }

    public class Sprite : Object { }
    public class Texture : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type _type;
        public RequireComponent(Type requiredComponent) { _type = requiredComponent; }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal object _wait;
        internal int _waitFrame;
        internal float _waitUntil;
        internal bool _done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string _scene;
        internal bool _done;
        float _progress;
        bool _allowSceneActivation = true;

        public bool allowSceneActivation { get { return _allowSceneActivation; } set { _allowSceneActivation = value; } }
        public float progress { get { return _progress; } internal set { _progress = value; } }
    }

    public sealed class Time
    {
        public static float time => Engine.Time;
        public static float deltaTime => Host.DeltaTime;
        /// <summary>
        /// The stub has no time scale, so scaled and unscaled frame times are both the host's
        /// value. In Unity they differ whenever timeScale is not 1.
        /// </summary>
        public static float unscaledDeltaTime => Host.DeltaTime;
        public static float fixedDeltaTime => Engine.FixedStep;
    }

    public sealed class Input
    {
        // No pointer is attached: the start drives the game through its handlers.
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
    }

    public sealed class Debug
    {
        public static void Log(object message) => Host.Log("Log", Text(message));
        public static void LogWarning(object message) => Host.Log("Warning", Text(message));
        public static void LogError(object message) => Host.Log("Error", Text(message));
        static string Text(object message) => message == null ? "Null" : message.ToString();
    }

    public enum SystemLanguage
    {
        Chinese = 6, Dutch = 9, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22,
        Portuguese = 28, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41
    }

    public sealed class Application
    {
        static int _targetFrameRate = -1;

        public static string dataPath => Engine.DataPath;
        public static string persistentDataPath => Engine.PersistentDataPath;
        public static string streamingAssetsPath => Engine.StreamingAssetsPath;
        public static int targetFrameRate { get { return _targetFrameRate; } set { _targetFrameRate = value; } }
        public static void Quit() => Engine.QuitRequested = true;
        /// <summary>
        /// Unity opens the link in the system's browser, while this stub only logs it.
        /// </summary>
        public static void OpenURL(string url) => Host.Log("Log", "Open URL: " + url);

        // The machine's language; languages the game does not name come back as Unity's "Unknown" (42).
        public static SystemLanguage systemLanguage
        {
            get
            {
                var culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "zh": return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    case "nl": return SystemLanguage.Dutch;
                    case "en": return SystemLanguage.English;
                    case "fr": return SystemLanguage.French;
                    case "de": return SystemLanguage.German;
                    case "it": return SystemLanguage.Italian;
                    case "ja": return SystemLanguage.Japanese;
                    case "pt": return SystemLanguage.Portuguese;
                    case "es": return SystemLanguage.Spanish;
                    case "iv": return SystemLanguage.English;     // invariant culture
                    default: return (SystemLanguage)42;
                }
            }
        }
    }

    // Kept in persistentDataPath/Unity/PlayerPrefs, one "key<TAB>i|s<TAB>value" line per entry; in a subfolder because,
    // as on a device, the game's own file handling (which sweeps the folder's top level) must not touch it.
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> _prefs;
        static string _file;

        static Dictionary<string, object> Prefs
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "Unity", "PlayerPrefs");
                if (_prefs != null && file == _file) return _prefs;
                _file = file;
                _prefs = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3)
                            _prefs[Unescape(parts[0])] = parts[1] == "i" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : Unescape(parts[2]);
                    }
                return _prefs;
            }
        }

        internal static void Forget() { _prefs = null; }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        /// <summary>
        /// Each set writes the whole file at once. Unity keeps changes in memory until Save or a
        /// normal quit.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }

        public static void Save()
        {
            var text = new StringBuilder();
            foreach (var kv in Prefs)
                text.Append(Escape(kv.Key)).Append('\t').Append(kv.Value is int ? "i" : "s").Append('\t')
                    .Append(kv.Value is int i ? i.ToString(CultureInfo.InvariantCulture) : Escape((string)kv.Value)).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            File.WriteAllText(_file, text.ToString());
        }

        static string Escape(string s) => (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    public sealed class Resources
    {
        public static Object[] FindObjectsOfTypeAll(Type type) => Engine.Objects.Where(o => !o._destroyed && type.IsInstanceOfType(o)).ToArray();
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
        // no art ships with the game's code: a loaded asset is a blank placeholder
        public static T Load<T>(string path) where T : Object, new() => new T();
        /// <summary>
        /// Nothing is unloaded here, whereas Unity frees assets that nothing references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { _done = true, progress = 1f };
    }

    // Reads local files: plain paths, file:// URLs and jar:file://<dataPath>!/assets/<file> (the APK's assets = streamingAssetsPath).
    public sealed class WWW
    {
        readonly byte[] _bytes;
        readonly string _error;

        public WWW(string url)
        {
            string path = url;
            if (path.StartsWith("jar:file://"))
            {
                int assets = path.IndexOf("!/assets/");
                path = assets >= 0 ? Path.Combine(Application.streamingAssetsPath, path.Substring(assets + 9)) : path.Substring(11);
            }
            else if (path.StartsWith("file://"))
                path = path.Substring(7);
            // The file is read at once in the constructor, so isDone is true straight away.
            // Unity's WWW fills in over later frames.
            try { _bytes = File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                _bytes = new byte[0];
                _error = e.Message;
            }
        }

        public bool isDone => true;
        public byte[] bytes => _bytes;
        public string error => _error;
    }

    public sealed class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// The max value itself is never returned, unlike Unity's float Range, which can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)_random.NextDouble() * (max - min);
        public static int Range(int min, int max) => min == max ? min : min < max ? _random.Next(min, max) : _random.Next(max + 1, min + 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.QueueLoad(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.QueueLoad(Host.Scenes[sceneBuildIndex]);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.QueueLoad(sceneName);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}

namespace UnityEngine.iOS
{
    public sealed class Device { }
}
