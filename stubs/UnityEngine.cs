// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts
// call, and the host's loop (Engine). No rendering, physics, sound output or scene files.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, an object of a scene that has gone tests false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>
        /// Only a GameObject can be copied here, where Unity also clones a component. The copy gets
        /// shallow clones of each component but the Transform, so their fields still point at the
        /// source's objects, where Unity remaps them to the copy. Their Awake waits for the next
        /// Engine.Frame, where Unity runs it during the call for an active copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            foreach (var component in source.components.Skip(1)) copy.Attach((Component)component.MemberwiseClone());
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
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
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        // The stand-in has no parenting, so an object is active in the hierarchy when it is active itself.
        public bool activeInHierarchy => activeSelf;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Unity calls Awake inside AddComponent on an active object; here it waits for the next
        /// Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only whole names are compared, where Unity's Find also takes a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 forward
        {
            get => localRotation * Vector3.forward;
            set => localRotation = Quaternion.LookRotation(value);
        }
    }

    /// <summary>
    /// Equality is exact field by field, as a record; Unity's == on Vector3 also counts vectors
    /// closer than about 1e-5 as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + toTarget * (maxDistanceDelta / distance);
        }
    }

    public record struct Quaternion(float x, float y, float z, float w)
    {
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        // Turns +Z to face forward with no roll: a pitch about x, then a yaw about y.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float yaw = System.MathF.Atan2(forward.x, forward.z) / 2, pitch = -System.MathF.Asin(forward.y / forward.magnitude) / 2;
            float sy = System.MathF.Sin(yaw), cy = System.MathF.Cos(yaw), sp = System.MathF.Sin(pitch), cp = System.MathF.Cos(pitch);
            return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Nothing plays and isPlaying stays true, where Unity clears it when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Scenes are not written, so a scene asked for is only kept here for the host and logged.
    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel: " + name);
        }

        // A scene asked for by index: its name is not known here.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = null;
            Debug.Log("LoadLevel: #" + index);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    // The host's loop: it sends the scripts of the current scene the messages that Unity sends.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static float time;
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

        // The objects of the scene go; PlayerPrefs, Time.timeScale and static fields stay.
        public static void NewScene()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
        }

        /// <summary>
        /// Only Awake, Start, Update and due Invokes are sent; Unity also sends messages such as
        /// OnEnable, FixedUpdate and LateUpdate, which scripts never get here.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            time += Time.deltaTime;
            // Objects made in an Awake wake in the same frame.
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts(awoken.Add)).Count > 0)
            {
                fresh.ForEach(s => Send(s, "Awake"));
            }
            Scripts(s => s.enabled && started.Add(s)).ForEach(s => Send(s, "Start"));
            Scripts(s => s.enabled && started.Contains(s)).ForEach(s => { if (s.gameObject.activeSelf) Send(s, "Update"); });
            // Unity doesn't cancel an Invoke when its object is deactivated.
            foreach (var due in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(due);
                Send(due.script, due.method);
            }
        }

        public static void TriggerEnter(GameObject trigger, Collider other) =>
            trigger.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, "OnTriggerEnter", other));

        static List<MonoBehaviour> Scripts(System.Func<MonoBehaviour, bool> which) =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(which).ToList();

        static void Send(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;
        // Held between 0 and 1, as Unity does.
        public float fillAmount
        {
            get => fill;
            set => fill = value < 0 ? 0 : value > 1 ? 1 : value;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData { }
}
