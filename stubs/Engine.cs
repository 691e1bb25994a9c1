/*
 * Stand-in for the Unity engine, which is not rebuilt here: objects, components, the player loop,
 * scenes, time, input and PlayerPrefs, with Unity's own type and member names and only the members
 * the game's scripts call. EngineHost at the end is not Unity API: it is the small entry a host
 * uses to step frames, press keys and reset everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Destruction is immediate here: the object compares equal to null at once, and for a
        /// GameObject its scripts' OnDestroy runs inside this call, unlike Unity, which destroys
        /// objects at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                EngineHost.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.kept = true;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return EngineHost.objects.Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// A plain field that accepts any string, unlike Unity, which throws when a tag that is not
        /// defined in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                EngineHost.Activated(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                EngineHost.Wake(b);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default(T);
            T own = GetComponent<T>();
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name)
        {
            return EngineHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // Calls the method on every script of this object, as Unity's SendMessage does; an inactive
        // object receives nothing.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            // A message with no receiver reports nothing here, unlike Unity's default, which logs
            // an error when no script has the method.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(b, methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject?.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    // Positions and rotations are world values; a child does not follow its parent's movement.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        /// <summary>
        /// Matches direct children by exact name only, unlike Unity, which also takes a path such
        /// as "a/b".
        /// </summary>
        public Transform Find(string n)
        {
            return children.FirstOrDefault(c => c.name == n);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
                rotation = Quaternion.LookRotation(direction);
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field; neither it nor SetActive sends OnEnable or OnDisable, unlike Unity, which
        /// sends both when a script or its object is switched.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new EngineHost.Pending { owner = this, method = methodName, due = EngineHost.now + time });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.Pending c = new EngineHost.Pending { owner = this, routine = routine };
            EngineHost.coroutines.Add(c);
            EngineHost.Step(c);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)EngineHost.now; } }
    }

    /// <summary>
    /// Only two keys exist here, unlike Unity's KeyCode, which has many more.
    /// </summary>
    public enum KeyCode { Escape, U }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and lost when the process ends, unlike Unity, which saves
        /// PlayerPrefs to disk; only int values exist here.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
        public static void Quit() { EngineHost.quit = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Reads the bytes of a local path, a file:// URL or an http(s) URL; Dispose releases its client.
    public class WWW : IDisposable
    {
        readonly Task<byte[]> load;
        HttpClient client;

        public WWW(string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                load = (client = new HttpClient()).GetByteArrayAsync(url);
                return;
            }
            try { load = Task.FromResult(File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url)); }
            catch (Exception e) { load = Task.FromException<byte[]>(e); }
        }

        public bool isDone { get { return load.IsCompleted; } }
        public Texture2D texture { get { return new Texture2D(load.IsCompletedSuccessfully ? load.Result : new byte[0]); } }
        public void Dispose() { client?.Dispose(); }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        readonly byte[] data;
        public Texture2D(byte[] data) { this.data = data; }
        /// <summary>
        /// Returns the loaded bytes unchanged, unlike Unity, where the texture is decoded from the
        /// image and this gives its pixel data.
        /// </summary>
        public byte[] GetRawTextureData() { return data; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public override string ToString() { return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})"; }
    }

    // The renderer is not rebuilt: materials only hold their properties.
    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void CopyPropertiesFromMaterial(Material mat)
        {
            color = mat.color;
            offsets.Clear();
            foreach (KeyValuePair<string, Vector2> o in mat.offsets)
                offsets[o.Key] = o.Value;
        }

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Every renderer has exactly two materials here; in Unity the count follows the renderer's
        /// material slots.
        /// </summary>
        public Material[] materials = { new Material(), new Material() };
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }
    }

    public class Animator : Behaviour { }

    public class Animation : Behaviour
    {
        string clip;
        /// <summary>
        /// Always returns true, and the clip counts as playing forever, unlike Unity, where Play of
        /// a missing clip returns false and IsPlaying turns false when the clip ends.
        /// </summary>
        public bool Play(string animation) { clip = animation; return true; }
        public bool IsPlaying(string name) { return clip == name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once Play is called; in Unity it turns false when a clip that does
        /// not loop ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit { }

    // A flat terrain: its surface lies at the height of its object.
    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain { get { return FindObjectOfType<Terrain>(); } }
        /// <summary>
        /// Unity returns a height relative to the terrain object, so a flat terrain with a zero
        /// heightmap gives 0 there; this stub returns the object's world y.
        /// </summary>
        public float SampleHeight(Vector3 worldPosition) { return transform.position.y; }
    }

    /// <summary>
    /// Not Unity API: the stand-in's entry for a host. Frame runs one frame of the player loop,
    /// Press holds a key down for the next frame, Reset clears every object, PlayerPrefs, time
    /// and the activity's record, and scenes is the build list.
    /// </summary>
    public static class EngineHost
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public IEnumerator routine;
            public WWW www;
            public int frame;
        }

        public static string[] scenes = new string[0];
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> coroutines = new List<Pending>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal static double now;
        static int frameCount;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int? sceneToLoad;
        internal static Scene activeScene;

        public static void Press(KeyCode key) { keysNext.Add(key); }

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            keysDown.UnionWith(keysNext);
            keysNext.Clear();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live.Where(b => b.awoken && !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs once every frame here, even when timeScale is 0, unlike Unity,
            // which runs it on fixed steps of scaled time and so runs none while time is stopped.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in live.Where(b => b.started && !b.destroyed && b.isActiveAndEnabled))
                    Call(b, message);
            Pending due;
            while ((due = invokes.Where(i => i.due <= now).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                if (!due.owner.destroyed)
                    Call(due.owner, due.method);
            }
            foreach (Pending c in coroutines.ToList())
                if (c.frame < frameCount && c.due <= now && (c.www == null || c.www.isDone))
                    Step(c);
            foreach (MonoBehaviour b in live.Where(b => b.started && !b.destroyed && b.isActiveAndEnabled))
                Call(b, "LateUpdate");
            keysDown.Clear();
            if (sceneToLoad != null)
                LoadScene(sceneToLoad.Value);
        }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToList())
                Destroy(g);
            invokes.Clear();
            coroutines.Clear();
            keysNext.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            now = 0;
            sceneToLoad = null;
            activeScene = default(Scene);
            quit = false;
            AndroidJavaObject.calls.Clear();
            SocialNetworks.shared.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void LoadScene(int index)
        {
            sceneToLoad = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                Destroy(g);
            activeScene = new Scene { name = scenes[index], buildIndex = index };
            SceneManager.Loaded(activeScene);
        }

        // Awake when an object first becomes active, as Unity does.
        internal static void Activated(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (g.activeInHierarchy)
                    Wake(b);
            foreach (Transform child in g.transform.children.ToList())
                if (child.gameObject.activeInHierarchy)
                    Activated(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (b.awoken)
                return;
            b.awoken = true;
            Call(b, "Awake");
        }

        internal static void Destroy(Object obj)
        {
            // A destroyed script gets no OnDestroy here, unlike Unity, which calls it for a script
            // that was awoken.
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)obj;
            foreach (Transform child in g.transform.children.ToList())
                Destroy(child.gameObject);
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken))
                Call(b, "OnDestroy");
            g.destroyed = true;
            g.components.ForEach(x => x.destroyed = true);
            g.transform.parent = null;
            objects.Remove(g);
        }

        // Runs a coroutine to its next yield; it ends when its object is inactive or gone.
        internal static void Step(Pending c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !Guard(c.owner, () => c.routine.MoveNext()))
            {
                coroutines.Remove(c);
                return;
            }
            object current = c.routine.Current;
            c.frame = frameCount;
            c.www = current as WWW;
            c.due = current is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            var key = (b.GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    methods[key] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m != null)
                Guard(b, () => { m.Invoke(b, args); return true; });
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        static bool Guard(MonoBehaviour b, Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine(inner.GetType().Name + ": " + inner.Message + " (in " + b.GetType().Name + ")");
                return false;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // The load takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { EngineHost.sceneToLoad = sceneBuildIndex; }

        public static void LoadScene(string sceneName)
        {
            int index = Array.IndexOf(EngineHost.scenes, sceneName);
            if (index < 0)
                Debug.Log("Scene '" + sceneName + "' is not in the build list");
            else
                LoadScene(index);
        }

        public static Scene GetActiveScene() { return EngineHost.activeScene; }
        internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
    }
}
