// Stand-in for Unity's engine core (UnityEngine): objects, components, the frame loop with Unity's
// call order, coroutines, time, vectors, logging, Resources and the save folder. Unity is not here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static void Destroy(Object obj)
        {
            // Only a component is removed here, and at once; passing a GameObject does nothing.
            // Unity destroys GameObjects too and defers destruction to the end of the frame.
            if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        public int layer;
        public Transform transform { get; private set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            scene.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Deactivating calls no OnDisable here, unlike Unity.
            if (!was && activeInHierarchy) Enable();
        }

        private void Enable()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Enable();
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.active) child.gameObject.Enable();
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Enable();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>Calls the named method, of any visibility, on every script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A missing method is skipped silently, whereas Unity's SendMessage by default logs an
            // error when no receiver exists.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
    }

    public class Transform : Component
    {
        private Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        /// <summary>The rotation as euler angles in degrees.</summary>
        public Vector3 eulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                // Position here is a plain field and ignores the parent, so moving a parent leaves
                // its children in place, unlike Unity.
                if (m_parent != null) m_parent.children.Remove(this);
                m_parent = value;
                if (value != null) value.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        private bool awoken, started;
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        private readonly Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

        internal void Enable()
        {
            if (!awoken) { awoken = true; Call("Awake", null); }
            Call("OnEnable", null);
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            // A script's exception is rethrown and stops the host, whereas Unity logs it and
            // carries on.
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (Step(routine)) coroutines.Add(routine);
        }

        /// <summary>Runs the routine to its next yield; false once it has ended.</summary>
        private bool Step(IEnumerator routine)
        {
            if (!routine.MoveNext()) return false;
            if (routine.Current is WaitForSeconds w) waits[routine] = w.seconds;
            return true;
        }

        private bool Waiting(IEnumerator routine)
        {
            if (routine.Current is WWW www) return !www.isDone;
            if (!waits.ContainsKey(routine)) return false;
            waits[routine] -= Time.deltaTime;
            if (waits[routine] > 0) return true;
            waits.Remove(routine);
            return false;
        }

        internal void Tick(string stage)
        {
            if (stage == "Start" && !started) { started = true; Call("Start", null); }
            else if (stage == "Update" && started) Call("Update", null);
            else if (stage == "Coroutines")
                foreach (IEnumerator routine in coroutines.ToList())
                    if (!Waiting(routine) && !Step(routine)) coroutines.Remove(routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        /// <summary>Where saves go; the host (or a test) may point it elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");

        /// <summary>Host call: one frame. Start for new scripts, then Update, then coroutines.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // There is no FixedUpdate or LateUpdate stage, unlike Unity's frame.
            foreach (string stage in new[] { "Start", "Update", "Coroutines" })
                foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                    if (b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b)) b.Tick(stage);
        }

        /// <summary>Host call: drops every object, as loading an empty scene does.</summary>
        public static void NewScene()
        {
            // No OnDisable or OnDestroy is called, unlike a Unity scene load.
            GameObject.scene.Clear();
            Input.touches = new Touch[0];
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>Loads Resources/path.* from beside the built game.</summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new T { name = path, text = File.ReadAllText(file) };
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility skips.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}
