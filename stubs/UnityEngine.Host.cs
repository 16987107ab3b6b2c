// Stands in for the Unity engine's player: what the start drives (scene building, frames) and the engine's inner workings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static void SetPaths(string persistentDataPath, string dataPath, string streamingAssetsPath)
        {
            Engine.PersistentDataPath = persistentDataPath;
            Engine.DataPath = dataPath;
            Engine.StreamingAssetsPath = streamingAssetsPath;
        }

        public static string[] Scenes;
        public static Action<string> SceneBuilder;
        public static void LoadScene(string name) => Engine.LoadScene(name);
        /// <summary>
        /// Game time advances by this fixed amount on each Frame call, unlike Unity, where
        /// deltaTime follows the real time a frame took.
        /// </summary>
        public static float DeltaTime = 0.05f;
        public static int FrameCount => Engine.FrameCount;
        public static void Frame() => Engine.Frame();
        public static event Action<string, string> LogMessage;
        public static bool QuitRequested => Engine.QuitRequested;

        public static void Reset()
        {
            Engine.Reset();
            LogMessage = null;
        }

        internal static void Log(string kind, string text)
        {
            Console.Error.WriteLine(kind == "Log" ? text : kind + ": " + text);
            LogMessage?.Invoke(kind, text);
        }
    }

    internal static class Engine
    {
        internal const float FixedStep = 0.02f;
        internal static int NextId;
        internal static readonly List<Object> Objects = new List<Object>();    // every live object, in creation order
        internal static string DataPath = Environment.CurrentDirectory;
        internal static string StreamingAssetsPath = Path.Combine(DataPath, "StreamingAssets");
        internal static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "PersistentData");
        internal static float Time;
        internal static int FrameCount;
        internal static bool QuitRequested;

        static float _fixedTime;
        static List<Component> _deferred;                              // components created while SceneBuilder runs
        static readonly List<Object> _toDestroy = new List<Object>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();

        // ---- scenes ----

        internal static AsyncOperation QueueLoad(string scene)
        {
            var op = new AsyncOperation { _scene = scene };
            _loads.Add(op);
            return op;
        }

        internal static void LoadScene(string name)
        {
            foreach (var root in Roots().Where(g => !g._kept).ToArray()) DestroyNow(root);
            Objects.RemoveAll(o => o._destroyed);
            var created = _deferred = new List<Component>();
            try { Host.SceneBuilder?.Invoke(name); }
            finally { _deferred = null; }
            Process(created);
        }

        internal static IEnumerable<GameObject> Roots() => Objects.OfType<GameObject>().Where(g => !g._destroyed && g.transform._parent == null).ToArray();

        internal static GameObject Root(GameObject go) => go.transform._parent == null ? go : Root(go.transform._parent._gameObject);

        internal static bool ActiveInScene(Object o) =>
            o is GameObject g ? g.activeInHierarchy : o is Component c && c._gameObject != null && c._gameObject.activeInHierarchy;

        internal static IEnumerable<GameObject> Tree(GameObject go, bool includeInactive)
        {
            if (!includeInactive && !go.activeInHierarchy) yield break;
            yield return go;
            foreach (var child in go.transform._children.ToArray())
                foreach (var g in Tree(child._gameObject, includeInactive)) yield return g;
        }

        // ---- frames ----

        internal static void Frame()
        {
            FrameCount++;
            Time += Host.DeltaTime;
            var scripts = Objects.OfType<MonoBehaviour>().ToArray();
            foreach (var mb in scripts)
                if (!mb._started && Runs(mb)) { mb._started = true; Send(mb, "Start"); }
            for (; _fixedTime + FixedStep <= Time; _fixedTime += FixedStep)
                foreach (var mb in scripts) if (mb._started && Runs(mb)) Send(mb, "FixedUpdate");
            foreach (var mb in scripts) if (mb._started && Runs(mb)) Send(mb, "Update");
            ResumeCoroutines(false);
            foreach (var mb in scripts) if (mb._started && Runs(mb)) Send(mb, "LateUpdate");
            ResumeCoroutines(true);
            foreach (var o in _toDestroy.ToArray()) DestroyNow(o);
            _toDestroy.Clear();
            foreach (var op in _loads.ToArray())
            {
                if (!op.allowSceneActivation) { op.progress = 0.9f; continue; }
                _loads.Remove(op);
                LoadScene(op._scene);
                op.progress = 1f;
                op._done = true;
                break;
            }
            Objects.RemoveAll(o => o._destroyed);
        }

        static bool Runs(MonoBehaviour mb) => !mb._destroyed && mb._awoken && mb.enabled && mb._gameObject.activeInHierarchy;

        internal static void Reset()
        {
            foreach (var root in Roots()) DestroyNow(root);
            Objects.Clear();
            _toDestroy.Clear();
            _coroutines.Clear();
            _loads.Clear();
            _blanks.Clear();
            _deferred = null;
            Time = _fixedTime = 0f;
            FrameCount = 0;
            QuitRequested = false;
            PlayerPrefs.Forget();
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (_methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return _methods[(type, name)] = m;
        }

        static void Send(MonoBehaviour mb, string message)
        {
            var m = Method(mb.GetType(), message);
            if (m == null) return;
            try
            {
                if (m.Invoke(mb, null) is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        // The exception with the game's frames; the engine's own (reflection, coroutine stepping) are left out, as in Unity's log.
        static void LogException(Exception e) => Host.Log("Exception", string.Join("\n", e.ToString().Split('\n')
            .TakeWhile(l => !l.Contains("System.Reflection.") && !l.Contains("(wrapper managed-to-native)") && !l.Contains("UnityEngine.Engine."))).TrimEnd());

        // ---- components and their lifecycle ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (_deferred != null) return Add(go, type, _deferred);
            var created = new List<Component>();
            var c = Add(go, type, created);
            Process(created);
            return c;
        }

        // Adds the component (and its [RequireComponent] types) without calling any message yet.
        static Component Add(GameObject go, Type type, List<Component> created)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r._type) == null) Add(go, r._type, created);
            if (typeof(Transform).IsAssignableFrom(type))
                return type.IsInstanceOfType(go.transform) ? go.transform : ReplaceTransform(go, type);
            var c = (Component)Activator.CreateInstance(type, true);
            c._gameObject = go;
            go._components.Add(c);
            if (c is MonoBehaviour mb) mb._pending = true;
            created.Add(c);
            return c;
        }

        // Adding a RectTransform turns the object's Transform into one, as in Unity.
        static Transform ReplaceTransform(GameObject go, Type type)
        {
            var old = go.transform;
            var t = (Transform)Activator.CreateInstance(type, true);
            t._gameObject = go;
            t._localPosition = old._localPosition;
            t._localRotation = old._localRotation;
            t._localScale = old._localScale;
            t._parent = old._parent;
            if (old._parent != null) old._parent._children[old._parent._children.IndexOf(old)] = t;
            t._children = old._children;
            foreach (var child in t._children) child._parent = t;
            go._components[0] = t;
            old._destroyed = true;
            return t;
        }

        // Fills the unassigned serialized references, then calls Awake and OnEnable in creation order.
        static void Process(List<Component> created)
        {
            for (int i = 0; i < created.Count; i++) Fill(created[i], new List<Component> { created[i] }, created);
            for (int i = 0; i < created.Count; i++)
                if (created[i] is MonoBehaviour mb)
                {
                    mb._pending = false;
                    Awaken(mb);
                }
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb._destroyed || !mb._gameObject.activeInHierarchy) return;
            if (!mb._awoken)
            {
                mb._awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb._enabledCalled && !mb._destroyed && mb._gameObject.activeInHierarchy)
            {
                mb._enabledCalled = true;
                Send(mb, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb._enabledCalled) return;
            mb._enabledCalled = false;
            Send(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb._pending || !mb._awoken || !mb._gameObject.activeInHierarchy) return;
            if (mb.enabled) Awaken(mb);
            else Disable(mb);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (go.activeInHierarchy != wasActive) Propagate(go, !wasActive, true);
        }

        static void Propagate(GameObject go, bool active, bool top)
        {
            if (!top && !go._activeSelf) return;
            foreach (var mb in go._components.OfType<MonoBehaviour>().ToArray())
            {
                if (mb._pending || mb._destroyed) continue;
                if (active) Awaken(mb);
                else
                {
                    Disable(mb);
                    StopCoroutines(mb);
                }
            }
            foreach (var child in go.transform._children.ToArray()) Propagate(child._gameObject, active, false);
        }

        // ---- destruction ----

        internal static void Destroy(Object obj)
        {
            if ((object)obj != null && !_toDestroy.Contains(obj)) _toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    foreach (var g in Tree(go, false)) foreach (var mb in g._components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
                foreach (var g in Tree(go, true).ToArray())
                {
                    foreach (var c in g._components.ToArray())
                    {
                        if (c is MonoBehaviour mb)
                        {
                            StopCoroutines(mb);
                            if (mb._awoken) Send(mb, "OnDestroy");
                        }
                        c._destroyed = true;
                    }
                    g._destroyed = true;
                }
                go.transform._parent?._children.Remove(go.transform);
            }
            else if (obj is Transform) { }      // Unity refuses to destroy a Transform on its own
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    StopCoroutines(mb);
                    if (mb._awoken) Send(mb, "OnDestroy");
                }
                c._destroyed = true;
                c._gameObject._components.Remove(c);
            }
            else obj._destroyed = true;
        }

        // ---- serialized references: what a scene or prefab would hold ----

        static readonly Dictionary<Type, FieldInfo[]> _serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, Component> _blanks = new Dictionary<Type, Component>();

        static IEnumerable<FieldInfo> AllFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // Public fields not marked [NonSerialized], and [SerializeField] ones; never readonly or delegates.
        static FieldInfo[] SerializedFields(Type type)
        {
            if (!_serialized.TryGetValue(type, out var fields))
                _serialized[type] = fields = AllFields(type).Where(f => !f.IsInitOnly && !f.IsNotSerialized
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    && !typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();
            return fields;
        }

        static bool Serializable(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsSerializable && !t.IsGenericType);

        // A [Serializable] class of the game's: Unity's serializer never leaves one null.
        static bool Plain(Type t, Assembly game) => t.IsClass && t.IsSerializable && !t.IsAbstract && !t.IsGenericType && t.Assembly == game
            && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);

        static void Fill(Component c, List<Component> chain, List<Component> created)
        {
            if (c._filled || c._destroyed) return;
            c._filled = true;
            FillFields(c, c, c._gameObject, chain, created, 0);
        }

        static void FillFields(object target, Component owner, GameObject parent, List<Component> chain, List<Component> created, int depth)
        {
            var game = owner.GetType().Assembly;
            // a [Serializable] object with a gameObject of its own holds its other parts under it, as a scene does
            var own = target is Component ? null : target.GetType().GetField("gameObject");
            if (own != null && own.FieldType == typeof(GameObject))
            {
                // A null public gameObject field of such an object gets a new child object here;
                // Unity would leave it null.
                if ((GameObject)own.GetValue(target) == null) own.SetValue(target, NewChild(parent, "gameObject"));
                parent = (GameObject)own.GetValue(target);
            }
            foreach (var f in SerializedFields(target.GetType()))
            {
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                if (ft.IsArray || list)
                {
                    Type element = list ? ft.GetGenericArguments()[0] : ft.GetElementType();
                    if (value == null)
                    {
                        if (Serializable(element)) f.SetValue(target, list ? Activator.CreateInstance(ft) : Array.CreateInstance(element, 0));
                    }
                    else if (Plain(element, game) && depth < 7)
                    {
                        var items = (IList)value;
                        for (int i = 0; i < items.Count; i++)
                        {
                            if (items[i] == null) items[i] = Activator.CreateInstance(element, true);
                            FillFields(items[i], owner, parent, chain, created, depth + 1);
                        }
                    }
                }
                else if (Plain(ft, game))
                {
                    // Nesting of plain classes stops at seven levels here, while Unity's
                    // serializer goes ten deep.
                    if (depth >= 7) continue;
                    if (value == null) f.SetValue(target, value = Activator.CreateInstance(ft, true));
                    FillFields(value, owner, parent, chain, created, depth + 1);
                }
                else if (value == null && typeof(Object).IsAssignableFrom(ft))
                {
                    // Unity leaves an unassigned reference null; here a null field of a
                    // UnityEngine.Object type is given something: a new child GameObject named
                    // after the field, a component of the game's own type found on a root object,
                    // an outer component of the same type, one shared object for Canvas panels, or
                    // a new child carrying a fresh component.
                    var found = Resolve(ft, f.Name, owner, parent, chain, created);
                    if ((object)found != null) f.SetValue(target, found);
                }
            }
        }

        static Object Resolve(Type type, string fieldName, Component owner, GameObject parent, List<Component> chain, List<Component> created)
        {
            if (type == typeof(GameObject)) return NewChild(parent, fieldName);
            if (!typeof(Component).IsAssignableFrom(type))
                return type.IsAbstract || type == typeof(Object) ? null : (Object)Activator.CreateInstance(type, true);
            // the game's own components are found on the scenes' root objects (managers, panels)
            if (type.Assembly != typeof(Object).Assembly)
                foreach (var root in Roots())
                {
                    var found = root.GetComponent(type);
                    if ((object)found != null) return found;
                }
            if (type.IsAbstract || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)) return null;
            // the same type is not nested twice in one chain: the field gets the one further up
            var outer = chain.FirstOrDefault(type.IsInstanceOfType);
            if ((object)outer != null) return outer;
            // a panel (a component with its own Canvas) is one object in a scene: one blank serves every field of its type
            bool panel = type.GetCustomAttributes(typeof(RequireComponent), true).Any(r => ((RequireComponent)r)._type == typeof(Canvas));
            if (panel && _blanks.TryGetValue(type, out var blank) && !blank._destroyed) return blank;
            var child = NewChild(parent, fieldName);
            int first = created.Count;
            var comp = Add(child, type, created);
            if (panel) _blanks[type] = comp;
            var inner = new List<Component>(chain) { comp };
            for (int i = first; i < created.Count; i++) Fill(created[i], inner, created);
            return comp;
        }

        static GameObject NewChild(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.Attach(parent.transform);
            return child;
        }

        // ---- Instantiate: clones an object with its children and components; references inside the clone point into it ----

        internal static Object Instantiate(Object original)
        {
            if (!(original is GameObject) && !(original is Component))
                return (Object)Activator.CreateInstance(original.GetType(), true);
            var map = new Dictionary<Object, Object>();
            var created = new List<Component>();
            var source = original as GameObject ?? ((Component)original)._gameObject;
            var clone = CloneTree(source, map, created);
            clone._name = source._name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component).ToArray())
                foreach (var f in CloneFields(pair.Key.GetType()))
                    f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            if (_deferred != null) _deferred.AddRange(created);
            else Process(created);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<Component> created)
        {
            var go = new GameObject(source._name) { _activeSelf = source._activeSelf, _tag = source._tag };
            map[source] = go;
            if (source.transform is RectTransform) ReplaceTransform(go, typeof(RectTransform));
            map[source.transform] = go.transform;
            foreach (var c in source._components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy._gameObject = go;
                go._components.Add(copy);
                if (copy is MonoBehaviour mb) mb._pending = true;
                created.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform._children)
                CloneTree(child._gameObject, map, created).transform.Attach(go.transform);
            return go;
        }

        // Serialized fields, plus the engine's own component state; events keep their fresh (empty) instance.
        static IEnumerable<FieldInfo> CloneFields(Type type) =>
            AllFields(type).Where(f => !f.IsInitOnly && !f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                && (SerializedFields(type).Contains(f) || f.DeclaringType.Assembly == typeof(Object).Assembly));

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner._gameObject.activeInHierarchy)
            {
                Host.Log("Error", "Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in _coroutines.Where(c => ReferenceEquals(c._owner, owner)).ToArray())
            {
                co._done = true;
                _coroutines.Remove(co);
            }
        }

        // Runs the coroutine to its next yield; a finished one resumes the coroutines waiting for it.
        static void Step(Coroutine co)
        {
            while (true)
            {
                bool more;
                try { more = co._routine.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; }
                if (co._done) return;                                   // stopped meanwhile
                if (!more)
                {
                    co._done = true;
                    _coroutines.Remove(co);
                    foreach (var waiter in _coroutines.Where(c => c._wait == co).ToArray())
                        if (!waiter._done) Step(waiter);
                    return;
                }
                object wait = co._routine.Current;
                if (wait is Coroutine inner && inner._done) continue;
                co._wait = wait;
                co._waitFrame = FrameCount;
                if (wait is WaitForSeconds seconds) co._waitUntil = Time + seconds._seconds;
                return;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in _coroutines.ToArray())
            {
                if (co._done) continue;
                object wait = co._wait;
                bool ready;
                if (endOfFrame || wait is WaitForEndOfFrame) ready = endOfFrame && wait is WaitForEndOfFrame;
                else if (wait is Coroutine) ready = false;          // resumed when that one finishes
                else if (wait is WaitForSeconds) ready = co._waitFrame < FrameCount && Time >= co._waitUntil;
                else if (wait is AsyncOperation op) ready = op._done;
                else ready = co._waitFrame < FrameCount;            // null (next frame), WWW (already done)
                if (ready) Step(co);
            }
        }
    }
}
