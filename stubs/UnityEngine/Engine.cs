// Stand-in for the Unity engine (not Unity itself): the player loop, scene loading, messages and the
// engine's static services. Engine holds the host calls that Unity's editor and player would make.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Invocation { internal MonoBehaviour target; internal string method; internal float due, rate; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static string pendingScene;
        static int frameCount, suspended;

        /// <summary>True once Application.Quit has been called: the host ends.</summary>
        public static bool Quitted { get; internal set; }

        /// <summary>The scene's top-level objects, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots.Where(r => !r.prefab).ToList(); } }

        /// <summary>Runs one frame of the given real length.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            // Real time advances by the frame's given length here, not by the wall clock as
            // Unity's realtimeSinceStartup does.
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            invokes.RemoveAll(i => i.target.destroyed);
            StartPending();
            Touches();
            // Each frame runs Start, Update, due Invoke timers, coroutines and OnGUI; Unity also
            // calls FixedUpdate and LateUpdate, which no script gets here.
            foreach (MonoBehaviour b in LiveBehaviours().Where(b => b.started))
                Call(b, "Update");
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.rate < 0)
                    invokes.Remove(i);
                else
                    i.due += Math.Max(i.rate, 0.0001f);
                if (!Call(i.target, i.method))
                    Debug.Log("Error: Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner.gameObject.Live || c.owner.destroyed)
                    c.done = true;
                else if (!c.done && frameCount > c.yieldFrame && (c.waitFor != null ? c.waitFor.done : Time.time >= c.resumeAt))
                    Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in LiveBehaviours().Where(b => b.started))
                Call(b, "OnGUI");
            EndOfFrame();
        }

        public static void Hold(KeyCode key) { Input.held.Add(key); }

        public static void Release(KeyCode key) { Input.held.Remove(key); }

        /// <summary>Takes an object out of the scene, to be copied with Instantiate as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.root.gameObject.prefab = true;
            return go;
        }

        /// <summary>Opens a scene at once, as starting the player on it would.</summary>
        public static void Load(string scene)
        {
            pendingScene = scene;
            EndOfFrame();
        }

        internal static void RequestLoad(string scene) { pendingScene = scene; }

        /// <summary>Drops every object, timer, key and the clock, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
                Remove(go);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.NextFrame();
            Input.NextFrame();
            pendingScene = null;
            Quitted = false;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return roots.ToList().SelectMany(r => Subtree(r, true)).Where(go => go.Live);
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return LiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed)).ToList();
        }

        static IEnumerable<GameObject> Subtree(GameObject go, bool activeOnly)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                if (!activeOnly || child.gameObject.active)
                    foreach (GameObject d in Subtree(child.gameObject, activeOnly))
                        yield return d;
        }

        static void StartPending()
        {
            for (List<MonoBehaviour> pending; (pending = LiveBehaviours().Where(b => !b.started).ToList()).Count > 0;)
                foreach (MonoBehaviour b in pending)
                {
                    b.started = true;
                    Call(b, "Start");
                }
        }

        // Awake once when the object is first live, then OnEnable while the script is enabled.
        internal static void Wake(MonoBehaviour b)
        {
            if (suspended > 0 || b.destroyed || !b.gameObject.Live)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.Live && !b.destroyed)
                Call(b, "OnEnable");
        }

        internal static void LiveChanged(GameObject go, bool wasLive)
        {
            if (suspended > 0 || wasLive == go.Live)
                return;
            foreach (GameObject d in Subtree(go, true).ToList())
                foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>().ToList())
                    if (wasLive)
                    {
                        if (b.enabled)
                            Call(b, "OnDisable");
                        coroutines.Where(c => c.owner == b).ToList().ForEach(c => c.done = true);
                    }
                    else
                        Wake(b);
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Debug.Log("Error: " + e);
                return;
            }
            object current = c.routine.Current;
            c.yieldFrame = frameCount;
            c.waitFor = current as Coroutine;
            c.resumeAt = Time.time + (current is WaitForSeconds w ? w.seconds : 0f);
        }

        static MethodInfo Method(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null)
                    return m;
            }
            return null;
        }

        /// <summary>Runs a script's method by name, as Unity's messages do; false when it has none.</summary>
        internal static bool Call(MonoBehaviour target, string name, object value = null)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null)
                return false;
            ParameterInfo[] parameters = m.GetParameters();
            if (parameters.Length == 1 && value != null && !parameters[0].ParameterType.IsInstanceOfType(value))
            {
                Debug.Log("Error: Failed to call function " + name + " of class " + target.GetType().Name + ": it takes " +
                          parameters[0].ParameterType.Name + ", not " + value.GetType().Name);
                return true;
            }
            try
            {
                m.Invoke(target, parameters.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Error: " + e.InnerException);
            }
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, name, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("Error: SendMessage " + name + " has no receiver!");
        }

        // Each frame, two live colliders within 1 unit of each other start touching once.
        static void Touches()
        {
            List<Collider> colliders = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Touching here means the two objects' positions are within 1 unit, whatever
                    // the collider shapes, and needs no Rigidbody; Unity tests the collider shapes
                    // and sends contact messages only when one of them has a Rigidbody.
                    if (a.transform.root == b.transform.root || Vector3.Distance(a.transform.position, b.transform.position) > 1f)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // OnCollisionEnter gets null here, where Unity passes a Collision, and no Stay
                    // or Exit messages follow, as they do in Unity.
                    SendMessage(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : null, SendMessageOptions.DontRequireReceiver);
                    SendMessage(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : null, SendMessageOptions.DontRequireReceiver);
                }
            touching = now;
        }

        internal static IEnumerable<Collider> Colliders()
        {
            return LiveObjects().SelectMany(go => go.components.OfType<Collider>().Where(c => c.enabled));
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null))
                doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
            {
                doomed.Remove(d);
                if (d.Key.destroyed)
                    continue;
                if (d.Key is GameObject go)
                {
                    bool wasLive = go.Live;
                    go.destroyed = true;
                    LiveChanged(go, wasLive);
                    Remove(go);
                }
                else if (d.Key is Component c)
                {
                    if (c is MonoBehaviour b && b.enabled && c.gameObject.Live)
                        Call(b, "OnDisable");
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else
                    d.Key.destroyed = true;
            }
            if (pendingScene != null)
                LoadPending();
        }

        static void Remove(GameObject go)
        {
            foreach (GameObject d in Subtree(go, false).ToList())
            {
                d.destroyed = true;
                d.components.ForEach(c => c.destroyed = true);
            }
            if (go.transform.parentTransform != null)
                go.transform.parentTransform.children.Remove(go.transform);
            else
                roots.Remove(go);
        }

        static void LoadPending()
        {
            int index = SceneManager.Index(pendingScene);
            pendingScene = null;
            if (index < 0)
            {
                Debug.Log("Error: Scene couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in roots.Where(r => !r.kept).ToList())
                Remove(go);
            Application.loadedLevel = index;
            var before = new HashSet<GameObject>(roots);
            suspended++;
            SceneManager.scenes[index].Value();
            suspended--;
            foreach (GameObject go in roots.Where(r => !before.Contains(r) && r.Live).ToList())
                LiveChanged(go, false);
            foreach (MonoBehaviour b in LiveBehaviours().Where(b => b.gameObject.transform.root.gameObject.kept))
                Call(b, "OnLevelWasLoaded", index);
        }

        /// <summary>Copies a game object's whole hierarchy, or a component's with it.</summary>
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null)
                return original;
            var map = new Dictionary<Object, Object>();
            suspended++;
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            suspended--;
            LiveChanged(copy, false);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            if (parent != null)
                copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b)
                    b.awoken = b.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Fields that point inside the copied hierarchy point at the copy.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is UnityEvent e)
                return e.Remapped(x => (Object)Remap(x, map));
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> previous = new HashSet<KeyCode>(), current = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            previous = current;
            current = new HashSet<KeyCode>(held);
        }

        public static bool GetKey(KeyCode key) { return current.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return current.Contains(key) && !previous.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !current.Contains(key) && previous.Contains(key); }
    }

    /// <summary>Saved values, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(SceneManager.scenes[index].Key); }

        public static void Quit()
        {
            // Quit only logs and sets Quitted, which ends the host's input loop; in a Unity player
            // it shuts the application down.
            Debug.Log("Application.Quit");
            Engine.Quitted = true;
        }

        /// <summary>
        /// OpenURL only logs the address here; Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host call: registers an asset under its Resources path.</summary>
        public static void Add(string path, Object asset) { assets[path] = asset; }

        public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }

        /// <summary>
        /// Does nothing and returns void here; Unity's version frees assets that nothing references
        /// and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // A collider counts when its object's position lies within the radius, whatever its
            // shape; Unity tests the collider's shape against the sphere.
            return Engine.Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output here, not to Unity's console and player log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Mathf
    {
        public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}
