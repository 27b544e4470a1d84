// Stand-in for the Unity engine's objects, components and player loop: plain code that lets the game's scripts run.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// This takes effect at once, whereas Unity destroys objects at the end of the frame; a
        /// destroyed GameObject's components also still test true here, unlike in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            if (obj is GameObject g)
            {
                SceneManager.objects.Remove(g);
            }
            if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var g = new GameObject(original.name + "(Clone)") { tag = original.tag };
            g.SetActive(original.activeSelf);
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = g;
                if (copy is MonoBehaviour m)
                {
                    m.started = false;
                }
                g.components.Add(copy);
            }
            g.transform.position = position;
            g.transform.rotation = rotation;
            return g;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) => SceneManager.objects.Find(g => g.activeSelf && g.name == name);

        public void SendMessage(string methodName, object value)
        {
            if (GetComponents<MonoBehaviour>().Count(m => m.Call(methodName, value)) == 0)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        static List<Pending> pending = new List<Pending>();

        class Pending
        {
            public MonoBehaviour target;
            public string method;
            public float rate;
            public double due;
        }

        internal bool Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return m != null;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => pending.Add(new Pending { target = this, method = methodName, rate = repeatRate, due = Time.now + time });

        public void CancelInvoke() => pending.RemoveAll(p => p.target == this);

        internal static void RunInvokes()
        {
            pending.RemoveAll(p => !p.target.gameObject);
            foreach (var p in pending.ToArray().Where(p => p.due <= Time.now))
            {
                while (pending.Contains(p) && p.due <= Time.now)
                {
                    p.due += p.rate;
                    if (p.rate < 0)
                    {
                        pending.Remove(p);
                    }
                    p.target.Call(p.method);
                }
            }
        }
    }

    public static class PlayerLoop
    {
        public static void Frame()
        {
            // Every frame is a fixed 0.02 s times timeScale, whereas Unity measures real frame
            // time; Awake, OnEnable and FixedUpdate are never called here.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.now += Time.deltaTime;
            Input.Next();
            SceneManager.LoadPending();
            foreach (var m in Scripts().Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (var m in Scripts())
            {
                m.Call("Update");
            }
            MonoBehaviour.RunInvokes();
            foreach (var m in Scripts())
            {
                m.Call("LateUpdate");
            }
        }

        static List<MonoBehaviour> Scripts() => SceneManager.objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(m => m.enabled).ToList();
    }

    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime;

        public static float time => (float)now;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> released = new HashSet<string>();
        static HashSet<string> up = new HashSet<string>();

        internal static void Next()
        {
            up = released;
            released = new HashSet<string>();
        }

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity saves PlayerPrefs to disk
        /// between runs.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => (int)values.GetValueOrDefault(key, defaultValue);

        public static float GetFloat(string key, float defaultValue = 0) => (float)values.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void DeleteKey(string key) => values.Remove(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static event System.Action quitting;

        /// <summary>
        /// This only raises quitting and the process keeps running, whereas Unity closes the
        /// player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);

        public static void LogError(object message) => System.Console.WriteLine(message);
    }
}
