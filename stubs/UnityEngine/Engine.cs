// Stand-in for the Unity engine's player loop. Unity itself is not here: this class keeps the objects of the loaded
// scene, calls the scripts' messages as Unity would (Awake, OnEnable, Start, FixedUpdate, Update, coroutines,
// LateUpdate, OnGUI, OnDisable, OnDestroy), loads scenes through builders that the host registers, copies
// hierarchies for Instantiate and ends destroyed objects at the end of a frame. No physics, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> _destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        static List<MonoBehaviour> _deferred;
        static float _fixedAccumulator;
        static string _playerPrefsPath = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "player.prefs";

        internal static string _activeScene = string.Empty;
        internal static bool _inFixedUpdate;
        internal static int _frame;

        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }

        public static string PlayerPrefsPath
        {
            get { return _playerPrefsPath; }
            set
            {
                _playerPrefsPath = value;
                PlayerPrefs.Reload();
            }
        }

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Live().ToList(); }
        }

        public static void RegisterScene(string name, Action build)
        {
            _scenes[name] = build;
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources._assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name);
            go._asset = true;
            _objects.Remove(go);
            return go;
        }

        public static void SetMouse(bool down, Vector2 screenPos)
        {
            Input._requestedDown = down;
            Input.mousePosition = screenPos;
        }

        public static void Send(GameObject target, string message, object arg)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour m in target._components.OfType<MonoBehaviour>().ToList())
            {
                if (m._awoken && !m._destroyed)
                {
                    Call(m, message, arg);
                }
            }
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 1f / 60)
            {
                Step();
            }
        }

        /// <summary>One frame: Start, fixed steps, Update, coroutines, LateUpdate, OnGUI, then destruction.</summary>
        public static void Step(float realSeconds = 1f / 60)
        {
            _frame++;
            Input._previousDown = Input._down;
            Input._down = Input._requestedDown;
            Time.unscaledDeltaTime = realSeconds;
            Time.realtimeSinceStartup += realSeconds;
            Time._frameDelta = Math.Min(realSeconds, 1f / 3) * Time.timeScale;
            Time.time += Time._frameDelta;
            RunStarts();
            _fixedAccumulator += Time._frameDelta;
            int steps = 0;
            // After 50 fixed steps in one frame, the leftover time is dropped. Unity instead
            // bounds catch-up through its maximum allowed timestep.
            while (Time.timeScale > 0 && steps < 50)
            {
                float step = Math.Max(Time.fixedDeltaTime, 0.0005f);
                if (_fixedAccumulator < step)
                {
                    break;
                }
                _fixedAccumulator -= step;
                steps++;
                _inFixedUpdate = true;
                try
                {
                    Broadcast("FixedUpdate");
                }
                finally
                {
                    _inFixedUpdate = false;
                }
            }
            if (steps == 50)
            {
                _fixedAccumulator = 0;
            }
            Broadcast("Update");
            RunCoroutines();
            Broadcast("LateUpdate");
            GUI._labels.Clear();
            Broadcast("OnGUI");
            RunDestroyQueue();
        }

        /// <summary>Ends every object and all loop state; builders and resources are forgotten too.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.Where(g => g._transform._parent == null).ToList())
            {
                DestroyNow(go);
            }
            _objects.Clear();
            _behaviours.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _scenes.Clear();
            Resources._assets.Clear();
            _deferred = null;
            _fixedAccumulator = 0;
            _activeScene = string.Empty;
            _frame = 0;
            Time.Reset();
            Input._down = Input._previousDown = Input._requestedDown = false;
            Input.mousePosition = Vector3.zero;
            Screen._width = 1920;
            Screen._height = 1080;
            QuitRequested = false;
            Errors.Clear();
            GUI._labels.Clear();
            PlayerPrefs.Reload();
        }

        internal static void LoadScene(string name)
        {
            Action build;
            if (!_scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded");
                return;
            }
            // The old scene is torn down and the new one is built inside this call. Unity's
            // LoadScene finishes in the next frame. Roots with _keep set survive.
            foreach (GameObject go in Live().Where(g => g._transform._parent == null && !g._keep).ToList())
            {
                DestroyNow(go);
            }
            _activeScene = name;
            Build(build);
        }

        /// <summary>Runs a builder with Awake/OnEnable held back until it returns, then runs them in creation order.</summary>
        static void Build(Action build)
        {
            List<MonoBehaviour> outer = _deferred;
            _deferred = new List<MonoBehaviour>();
            try
            {
                build();
            }
            finally
            {
                List<MonoBehaviour> queued = _deferred;
                _deferred = outer;
                foreach (MonoBehaviour m in queued)
                {
                    Refresh(m);
                }
            }
        }

        internal static IEnumerable<GameObject> Live()
        {
            return _objects.Where(g => !g._destroyed && !g._asset);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root._transform._children.ToList())
            {
                foreach (GameObject g in Tree(child.gameObject))
                {
                    yield return g;
                }
            }
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject g in Live().Where(g => g.activeInHierarchy).ToList())
            {
                foreach (Component c in g._components.ToList())
                {
                    if (type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
                if (type.IsInstanceOfType(g))
                {
                    yield return g;
                }
            }
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m)
            {
                _behaviours.Add(m);
                Refresh(m);
            }
        }

        internal static void Reparented(GameObject go, bool wasActive)
        {
            if (go._transform.root.gameObject._asset)
            {
                foreach (GameObject g in Tree(go))
                {
                    _objects.Remove(g);
                }
            }
            else if (wasActive != go.activeInHierarchy)
            {
                RefreshTree(go);
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (GameObject g in Tree(go).ToList())
            {
                foreach (MonoBehaviour m in g._components.OfType<MonoBehaviour>().ToList())
                {
                    Refresh(m);
                }
            }
        }

        /// <summary>Brings one behaviour to the state its object and flag ask for: Awake once, OnEnable/OnDisable on change.</summary>
        internal static void Refresh(MonoBehaviour m)
        {
            if (m._destroyed || m._go._destroyed || m._go.IsAsset)
            {
                return;
            }
            if (_deferred != null)
            {
                if (!_deferred.Contains(m))
                {
                    _deferred.Add(m);
                }
                return;
            }
            if (m._go.activeInHierarchy && !m._awoken)
            {
                m._awoken = true;
                Call(m, "Awake", null);
            }
            bool live = m._awoken && !m._destroyed && m._enabled && m._go.activeInHierarchy;
            if (live && !m._live)
            {
                m._live = true;
                Call(m, "OnEnable", null);
            }
            else if (!live && m._live)
            {
                m._live = false;
                if (!m._go.activeInHierarchy)
                {
                    StopCoroutines(m);
                }
                Call(m, "OnDisable", null);
            }
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<MonoBehaviour> pending = _behaviours.Where(m => m._live && !m._started).ToList();
                if (pending.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour m in pending)
                {
                    if (m._live && !m._started)
                    {
                        m._started = true;
                        Call(m, "Start", null);
                    }
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour m in _behaviours.ToList())
            {
                if (m._live && m._started && !m._destroyed)
                {
                    Call(m, message, null);
                }
            }
        }

        static MethodInfo Find(Type type, string message)
        {
            string key = type.FullName + "." + message;
            MethodInfo found;
            if (!_methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == message && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition)
                        .OrderByDescending(mi => mi.GetParameters().Length).FirstOrDefault();
                    if (found != null)
                    {
                        break;
                    }
                }
                _methods[key] = found;
            }
            return found;
        }

        internal static void Call(MonoBehaviour m, string message, object arg)
        {
            MethodInfo method = Find(m.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                // Exceptions are caught and kept in Errors as one line each. Unity logs them to
                // the console and goes on with the other scripts.
                object result = method.Invoke(m, method.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && message == "Start")
                {
                    StartCoroutine(m, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e, m.GetType().Name + "." + message);
            }
        }

        internal static void LogException(Exception e, string where)
        {
            string text = where + ": " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? string.Empty).Split('\n').FirstOrDefault()?.Trim();
            Errors.Add(text);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner._go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { _owner = owner, _routine = routine };
            Advance(c);
            if (!c._done)
            {
                _coroutines.Add(c);
            }
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines.Where(c => c._owner == (object)owner))
            {
                c._done = true;
            }
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c._routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e, c._owner.GetType().Name + " coroutine");
                more = false;
            }
            if (!more)
            {
                c._done = true;
                return;
            }
            object y = c._routine.Current;
            c._frame = _frame;
            c._time = float.MinValue;
            c._realtime = float.MinValue;
            c._waitFor = null;
            // Any other yielded value waits exactly one frame and resumes after Update. Unity
            // resumes WaitForFixedUpdate after FixedUpdate and WaitForEndOfFrame after rendering.
            if (y is WaitForSeconds w)
            {
                c._time = Time.time + w._seconds;
            }
            else if (y is WaitForSecondsRealtime r)
            {
                c._realtime = Time.realtimeSinceStartup + r._seconds;
            }
            else if (y is Coroutine inner)
            {
                c._waitFor = inner;
            }
            else if (y is IEnumerator nested)
            {
                c._waitFor = StartCoroutine(c._owner, nested);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in _coroutines.ToList())
            {
                if (c._done || c._owner._destroyed || !c._owner._go.activeInHierarchy)
                {
                    continue;
                }
                bool ready = _frame > c._frame && Time.time >= c._time && Time.realtimeSinceStartup >= c._realtime
                    && (c._waitFor == null || c._waitFor._done);
                if (ready)
                {
                    Advance(c);
                }
            }
            _coroutines.RemoveAll(c => c._done || c._owner._destroyed);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null))
            {
                _destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        static void RunDestroyQueue()
        {
            List<KeyValuePair<Object, float>> due = _destroyQueue.Where(d => d.Value <= Time.time).ToList();
            _destroyQueue.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due)
            {
                DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is Component c)
            {
                // Destroying a Transform ends its whole GameObject here. Unity refuses to destroy
                // a Transform and logs an error.
                if (c is Transform)
                {
                    DestroyNow(c.gameObject);
                    return;
                }
                EndComponent(c);
                c._go._components.Remove(c);
                return;
            }
            if (obj is GameObject go)
            {
                List<GameObject> tree = Tree(go).ToList();
                foreach (GameObject g in tree)
                {
                    foreach (MonoBehaviour m in g._components.OfType<MonoBehaviour>().ToList())
                    {
                        if (m._live)
                        {
                            m._live = false;
                            Call(m, "OnDisable", null);
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component k in g._components.ToList())
                    {
                        EndComponent(k);
                    }
                    g._destroyed = true;
                    _objects.Remove(g);
                }
                if (go._transform._parent != null)
                {
                    go._transform._parent._children.Remove(go._transform);
                }
                return;
            }
            // A plain Object such as a ScriptableObject is only flagged. Unity would call its
            // OnDisable and OnDestroy.
            obj._destroyed = true;
        }

        static void EndComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                if (m._live)
                {
                    m._live = false;
                    Call(m, "OnDisable", null);
                }
                StopCoroutines(m);
                if (m._awoken)
                {
                    Call(m, "OnDestroy", null);
                }
                _behaviours.Remove(m);
            }
            c._destroyed = true;
        }

        /// <summary>Instantiate: copies a hierarchy with its components and fields; references into the copied
        /// hierarchy point at the copies, other references stay.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            if (original is ScriptableObject)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType());
                CopyFields(original, copy, new Dictionary<object, object>(), original.GetType(), typeof(Object));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<GameObject> made = new List<GameObject>();
            GameObject root = CopyTree(source, map, made);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map, from.GetType(), typeof(Behaviour));
                    if (from is Behaviour b)
                    {
                        ((Behaviour)pair.Value)._enabled = b._enabled;
                    }
                }
            }
            Vector3 pos = source._transform.position;
            Quaternion rot = source._transform.rotation;
            if (parent != null)
            {
                root._transform.SetParent(parent, false);
            }
            else
            {
                root._transform.localPosition = pos;
                root._transform.localRotation = rot;
            }
            foreach (MonoBehaviour m in made.SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList())
            {
                _behaviours.Add(m);
            }
            // Inside a scene builder, Refresh holds these Awake calls back until the builder
            // returns. Unity runs Awake of an active instance before Instantiate returns.
            foreach (MonoBehaviour m in made.SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList())
            {
                Refresh(m);
            }
            return original is GameObject ? (Object)root : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy._activeSelf = source._activeSelf;
            copy._transform.localPosition = source._transform.localPosition;
            copy._transform.localRotation = source._transform.localRotation;
            copy._transform.localScale = source._transform.localScale;
            made.Add(copy);
            map[source] = copy;
            map[source._transform] = copy._transform;
            foreach (Component c in source._components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component k = (Component)Activator.CreateInstance(c.GetType());
                k._go = copy;
                copy._components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source._transform._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, made);
                childCopy._transform._parent = copy._transform;
                copy._transform._children.Add(childCopy._transform);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, Type type, Type stop)
        {
            for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object))
                {
                    continue;
                }
                // Every instance field is copied, including private and non-serialized ones.
                // Unity's Instantiate copies only serialized fields.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
        }

        static object MapValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Object)
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(MapValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(MapValue(item, map));
                }
                return copy;
            }
            if (type.IsSerializable && !(type.Namespace ?? string.Empty).StartsWith("System"))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                map[value] = copy;
                CopyFields(value, copy, map, type, typeof(object));
                return copy;
            }
            // Dictionaries, sets and other collections that are not List<> are shared between
            // original and copy by reference, where Unity serializes none of them.
            return value;
        }
    }
}
