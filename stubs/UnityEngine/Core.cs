/*
 * Stand-in for the Unity engine (UnityEngine): scene objects, components and the player loop,
 * plainly, as the game's scripts use them. It is not Unity; the host program (example/) builds
 * the scenes in code and drives the frames through Host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.dontDestroy = true;
        }

        /// <summary>
        /// Only a GameObject is destroyed here, and at once. A component passed in is ignored,
        /// whereas Unity destroys components too and puts off every destruction until after the
        /// current frame's updates.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>()) Host.Call(mb, "OnDestroy");
            // Afterwards the object still does not compare equal to null, unlike a destroyed Unity
            // object.
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else Host.roots.Remove(go);
        }

        /// <summary>
        /// Gives the bare name, whereas Unity's ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() { return name; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so changing it calls no OnEnable or OnDisable, as Unity's enabled
        /// property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field not tied to the parent, so moving a parent leaves its children's positions
        /// as they are. In Unity, position is the world position and children move with their
        /// parent; the same holds for rotation.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Host.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else Host.roots.Add(gameObject);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity would also run OnEnable or OnDisable, and Awake on the
        /// first activation.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                // Unity's serializer never leaves a serializable field of class type null.
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
                    field.SetValue(component, new GUIStyle { name = field.Name });
            }
            components.Add(component);
            // Awake runs here even when the object is inactive, and no OnEnable follows, unlike
            // Unity, which waits for the object to become active.
            if (!Host.building && component is MonoBehaviour mb) Host.Awake(mb);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found) where T : class
        {
            if (!go.activeSelf) return;
            foreach (Component c in go.components) if (c is T t) found.Add(t);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        public static GameObject Find(string name)
        {
            return Host.AllObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }
    }

    /// <summary>The host's side of the engine: scenes, the player loop, input and the text screen.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> sceneNames = new Dictionary<string, int>();
        static readonly Queue<GameObject> taps = new Queue<GameObject>();
        static readonly List<Action> mainThread = new List<Action>();
        static int? pendingLevel;
        static string pendingLevelName;

        public static int loadedLevel { get; private set; } = -1;
        public static bool quitting { get; internal set; }
        /// <summary>Where the host's messages (level loads, the stand-ins' screens) go.</summary>
        public static Action<string> Output = Console.WriteLine;

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = build;
            if (name != null) sceneNames[name] = index;
        }

        /// <summary>Runs an action on the main thread at the start of the next frame (for stand-ins' threads).</summary>
        public static void Post(Action action) { lock (mainThread) mainThread.Add(action); }

        static readonly List<(GameObject, int)> timed = new List<(GameObject, int)>();
        static int frameCount;
        /// <summary>The object goes after so many seconds of frames.</summary>
        internal static void DestroyAfter(GameObject go, float seconds) { timed.Add((go, frameCount + (int)Math.Ceiling(seconds / Time.FrameStep))); }

        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToList()) Walk(root, all);
            return all;
        }

        static void Walk(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Walk(child.gameObject, all);
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            return AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Calls a magic method by name, as Unity does, whether it is public or private.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m == null) continue;
                object[] given = m.GetParameters().Length == 0 ? new object[0] : args;
                return m.Invoke(target, given);
            }
            return null;
        }

        /// <summary>Sends a message to every active enabled behaviour, as Unity's callbacks go.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled) Call(mb, method, args);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        public static void LoadLevel(int index)
        {
            if (!scenes.ContainsKey(index))
            {
                Output("Level " + index + " is not built yet.");
                return;
            }
            foreach (GameObject go in AllObjects().ToList())
            {
                if (go.dontDestroy || (go.transform.parent != null)) continue;
                Object.Destroy(go);
            }
            loadedLevel = index;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (MonoBehaviour mb in Behaviours()) Awake(mb);
            Output("Level " + index + " loaded.");
            Broadcast("OnLevelWasLoaded", index);
        }

        internal static void RequestLevel(int index) { pendingLevel = index; pendingLevelName = null; }
        internal static void RequestLevel(string name) { pendingLevelName = name; pendingLevel = null; }

        /// <summary>One frame of the player loop: start, queued input, Update, OnGUI, then a pending level load.</summary>
        public static void Frame()
        {
            Time.Advance();
            Input.NextFrame();
            frameCount++;
            timed.RemoveAll(t => { if (t.Item2 > frameCount) return false; Object.Destroy(t.Item1); return true; });
            List<Action> posted;
            lock (mainThread) { posted = mainThread.ToList(); mainThread.Clear(); }
            foreach (Action action in posted) action();
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.enabled && !mb.started) { mb.started = true; Call(mb, "Start"); }
            while (taps.Count > 0)
            {
                GameObject go = taps.Dequeue();
                if (!go.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (mb.enabled) Call(mb, "OnMouseDown");
            }
            foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) Call(mb, "Update");
            GUI.RunFrame(Behaviours().Where(mb => mb.enabled && mb.started).ToList());
            if (pendingLevelName != null)
            {
                if (sceneNames.TryGetValue(pendingLevelName, out int named)) pendingLevel = named;
                else Output("Level \"" + pendingLevelName + "\" is not built yet.");
                pendingLevelName = null;
            }
            if (pendingLevel.HasValue)
            {
                int index = pendingLevel.Value;
                pendingLevel = null;
                LoadLevel(index);
            }
        }

        /// <summary>The user touches a scene object: its OnMouseDown runs in the next frame.</summary>
        public static bool Tap(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) return false;
            taps.Enqueue(go);
            return true;
        }

        /// <summary>The screen as text: the GUI controls of the last frame, the visible sprites, the sounds playing.</summary>
        public static string Show()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (GUI.Drawn d in GUI.lastFrame) sb.AppendLine(d.ToString());
            var sprites = AllObjects().Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<SpriteRenderer>())
                .Where(r => r != null && r.enabled && r.sprite != null)
                .OrderBy(r => r.sortingOrder);
            foreach (SpriteRenderer r in sprites)
            {
                Vector3 p = r.transform.position;
                sb.AppendLine(string.Format("Sprite {0} = {1} at ({2:0.##},{3:0.##}) order {4}", r.name, r.sprite.name, p.x, p.y, r.sortingOrder));
            }
            foreach (AudioSource a in AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<AudioSource>()))
                if (a.isPlaying) sb.AppendLine(string.Format("Sound {0} = {1} volume {2} at ({3:0.##},{4:0.##})", a.name, a.clip != null ? a.clip.name : "", a.volume, a.transform.position.x, a.transform.position.y));
            return sb.ToString();
        }
    }
}
