// Stand-in for the Unity engine: only the members that the game's scripts call, plus the engine's
// own part (scenes in build order, frames, coroutines, taps), which the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Keeps the object, and so its scripts and coroutines, across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool keep, destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }
        public bool activeInHierarchy { get { return activeSelf; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the named coroutine to its first yield at once; the engine resumes it.</summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
            if (routine.MoveNext())
                Engine.coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(this, routine));
        }
    }

    public class WaitForSeconds
    {
        internal double until;

        public WaitForSeconds(float seconds)
        {
            until = Engine.now + seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward { get { return Vector3.forward; } }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x; this.y = y;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin; this.direction = direction;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        /// <summary>Screen and world share their x and y here.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(position, Vector3.forward);
        }
    }

    public class Collider2D : Behaviour { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>Finds the collider of an active object whose unit square around its position holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            return new RaycastHit2D { collider = Engine.objects.Where(o => Holds(o, origin)).Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null) };
        }

        internal static bool Holds(GameObject o, Vector2 point)
        {
            return o.activeSelf && Math.Abs(point.x - o.transform.position.x) <= 0.5f && Math.Abs(point.y - o.transform.position.y) <= 0.5f;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    /// <summary>A tap gives the button down and up for one frame; a key gives its up for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool tapped;
        internal static KeyCode? keyUp;

        public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && tapped; }
        public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.pending = name;
        }
    }

    /// <summary>Kept in memory: empty at each start, as on a new install.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints;

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log(gameObject.name + " plays " + clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>Logs the clip with the number of this source among its object's sources.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log(gameObject.name + " source " + gameObject.components.OfType<AudioSource>().ToList().IndexOf(this) + " plays " + clip.name + " once");
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        public bool HitTest(Vector3 screenPosition)
        {
            return Physics2D.Holds(gameObject, screenPosition);
        }
    }

    /// <summary>
    /// The engine's own part: scenes in build order, frames of a fixed step, coroutines, taps and keys.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.1f;
        public static List<GameObject> objects;
        internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines;
        internal static string pending;
        internal static double now;
        static List<KeyValuePair<string, Action>> scenes;
        static Dictionary<FieldInfo, object> firstValues;

        /// <summary>
        /// A clean engine, as entering play mode reloads the scripts: every static field of the engine,
        /// the plugins and the scripts takes back the value it had at the first reset, references none.
        /// PlayerPrefs, the scenes and the objects are emptied.
        /// </summary>
        public static void Reset(Assembly scripts)
        {
            if (firstValues == null)
            {
                firstValues = new Dictionary<FieldInfo, object>();
                foreach (Type t in scripts.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
                    if (t != typeof(Engine) && !t.ContainsGenericParameters)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!f.IsLiteral && !f.IsInitOnly)
                                firstValues[f] = f.FieldType.IsValueType || f.FieldType == typeof(string) ? f.GetValue(null) : null;
            }
            foreach (KeyValuePair<FieldInfo, object> f in firstValues)
                f.Key.SetValue(null, f.Value);
            PlayerPrefs.ints = new Dictionary<string, int>();
            objects = new List<GameObject>();
            coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
            scenes = new List<KeyValuePair<string, Action>>();
            pending = null;
            now = 0;
        }

        /// <summary>Adds a scene at the next build index; build makes its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Destroys every object not kept on load, then builds the named scene.</summary>
        public static void Load(string name)
        {
            pending = null;
            objects.ForEach(o => o.destroyed = !o.keep);
            objects.RemoveAll(o => o.destroyed);
            Application.loadedLevel = scenes.FindIndex(s => s.Key == name);
            Application.loadedLevelName = name;
            Debug.Log("Loaded " + name);
            scenes[Application.loadedLevel].Value();
        }

        /// <summary>
        /// One frame: Awake once on active scripts, Start once, Update, then the coroutines that are
        /// due; a scene asked for is loaded at its end.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            foreach (MonoBehaviour b in Scripts())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in Scripts())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Scripts())
                if (b.gameObject.activeSelf && !b.gameObject.destroyed) Call(b, "Update");
            now += Time.deltaTime;
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> c in coroutines.ToArray())
            {
                WaitForSeconds wait = c.Value.Current as WaitForSeconds;
                if (c.Key.gameObject.destroyed || (wait == null || now >= wait.until) && !c.Value.MoveNext())
                    coroutines.Remove(c);
            }
            Input.tapped = false;
            Input.keyUp = null;
            if (pending != null) Load(pending);
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) Frame();
        }

        /// <summary>A tap on the active object of that name, for one frame.</summary>
        public static void Tap(string name)
        {
            Input.mousePosition = GameObject.Find(name).transform.position;
            Input.tapped = true;
            Frame();
        }

        public static void KeyUp(KeyCode key)
        {
            Input.keyUp = key;
            Frame();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>Calls the script's method of that name, whatever its access.</summary>
        internal static object Call(MonoBehaviour script, string method)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return m == null ? null : m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
