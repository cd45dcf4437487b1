// Stand-in for the Unity engine (UnityEngine): the members that the game's scripts call, and the part of Unity that
// runs them: scenes built from the build list that the host hands in, Awake, Start, Update and FixedUpdate, Invoke
// timers on scaled time and SendMessage. No rendering, physics or sound: what a player would see or hear that no
// label shows is printed on standard output, and Debug.Log goes to standard error.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject is removed here, and at once when t is 0. Destroying a component does
        /// nothing in this stub, while Unity removes the component and delays all destruction until
        /// the current frame's updates are done.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                Engine.Later(obj, t, () => Destroy(obj));
            }
            else if (obj is GameObject go)
            {
                Engine.Remove(go);
            }
        }

        public static Object Instantiate(Object original)
        {
            var copy = ((GameObject)original).Copy(null);
            Engine.Wake(copy);
            return copy;
        }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed || (o is Component c && c.gameObject.destroyed);
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        bool active = true;
        readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// This stub never sends OnEnable or OnDisable, unlike Unity, which sends them when an
        /// object turns on or off; here, turning on only runs pending Awake calls.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        /// <summary>
        /// Matches the whole name of an active object only; Unity also accepts a slash-separated
        /// hierarchy path.
        /// </summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>
        /// With no receiving method this stub stays silent, while Unity's default logs an error
        /// that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                var method = Engine.Method(behaviour, methodName);
                if (method != null)
                {
                    Engine.Call(behaviour, method, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (var component in components.Skip(1))
            {
                copy.components.Add(component.CopyTo(copy));
            }
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject go)
        {
            // This is a shallow copy: fields that point at objects inside the original hierarchy
            // still point at the originals, while Unity's Instantiate points them at the matching
            // clones.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.awoken = behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Later(this, time, () => Engine.Invoke(this, methodName), methodName, repeatRate);
        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);
    }

    public class Transform : Component, IEnumerable
    {
        Transform up;
        readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Vector3 localPosition;

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Transform root => up == null ? this : up.root;

        /// <summary>
        /// Positions only add parent offsets; there is no scale, and parent rotation is ignored,
        /// unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(euler);
            set => localEulerAngles = value.eulerAngles;
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
        /// <summary>
        /// Looks among direct children by exact name only; Unity also takes a slash-separated path.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public Transform GetChild(int index) => children[index];
        public void Rotate(float x, float y, float z) => localEulerAngles = euler + new Vector3(x, y, z);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? new Vector3(x / magnitude, y / magnitude, z / magnitude) : new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public struct Quaternion
    {
        const float Deg = MathF.PI / 180;
        System.Numerics.Quaternion q;

        public static Quaternion Euler(Vector3 e) => new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg) };
        public static Quaternion LookRotation(Vector3 forward) => Euler(new Vector3(-MathF.Asin(forward.y) / Deg, MathF.Atan2(forward.x, forward.z) / Deg, 0));
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = System.Numerics.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

        /// <summary>
        /// Angles come from Asin and Atan2, so they can be negative (x from -90 to 90, y and z from
        /// -180 to 180), while Unity returns 0 to 360.
        /// </summary>
        public Vector3 eulerAngles => new Vector3(
            MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1)) / Deg,
            MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y)) / Deg,
            MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z)) / Deg);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color gray => new Color(.5f, .5f, .5f);
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and last as long as the process, unlike Unity, which
        /// writes them to disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out var value) && value is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.Index;
        public static string loadedLevelName => Engine.Scenes[Engine.Index].name;
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size;
        /// <summary>
        /// The box is axis-aligned around position plus center and ignores rotation, while Unity's
        /// bounds enclose the rotated and scaled collider.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position + center, size);
    }

    public struct Bounds
    {
        public Vector3 min, max;

        public Bounds(Vector3 center, Vector3 size)
        {
            var half = new Vector3(size.x / 2, size.y / 2, size.z / 2);
            min = center - half;
            max = center + half;
        }

        public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => PlayClipAtPoint(clip, transform.position);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name);
    }

    public class Camera : Behaviour
    {
        public float aspect;
        /// <summary>
        /// Gives the first active camera tagged MainCamera in object order, even a disabled one;
        /// Unity returns only an enabled camera.
        /// </summary>
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public static class Engine
    {
        class Timer
        {
            public Object owner;
            public string name;
            public Action run;
            public float left, repeat;
        }

        public static (string name, Action build)[] Scenes;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static object pending;
        internal static int Index;
        static bool loading;
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            Index = pending as int? ?? Array.FindIndex(Scenes, s => s.name == (string)pending);
            pending = null;
            Objects.ForEach(o => o.destroyed = true);
            Objects.Clear();
            timers.Clear();
            loading = true;
            Scenes[Index].build();
            loading = false;
            Console.WriteLine("scene " + Scenes[Index].name);
            Objects.ToList().ForEach(Wake);
            Starts();
        }

        /// <summary>
        /// Each step calls FixedUpdate once, with the same scaled delta as Update, while Unity runs
        /// FixedUpdate on its own fixed timestep, zero or more times per frame.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Starts();
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            foreach (var timer in timers.ToList())
            {
                if (!timers.Contains(timer) || (timer.left -= Time.deltaTime) > 0)
                {
                    continue;
                }
                if (timer.repeat > 0)
                {
                    timer.left += timer.repeat;
                }
                else
                {
                    timers.Remove(timer);
                }
                if (timer.owner != null)
                {
                    timer.run();
                }
            }
            LoadPending();
        }

        internal static IEnumerable<T> Live<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>());
        static bool Running(MonoBehaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        static void Starts()
        {
            List<MonoBehaviour> due;
            while ((due = Live<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList()).Count > 0)
            {
                foreach (var b in due.Where(Running))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (var b in Live<MonoBehaviour>().ToList())
            {
                if (b.started && Running(b))
                {
                    Send(b, message);
                }
            }
        }

        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
            {
                return;
            }
            foreach (var b in go.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (Transform child in go.transform)
            {
                Wake(child.gameObject);
            }
        }

        internal static void Remove(GameObject go)
        {
            go.destroyed = true;
            go.transform.parent = null;
            Objects.Remove(go);
            foreach (Transform child in go.transform)
            {
                Remove(child.gameObject);
            }
        }

        internal static void Later(Object owner, float time, Action run, string name = null, float repeat = 0) =>
            timers.Add(new Timer { owner = owner, run = run, name = name, left = time, repeat = repeat });

        internal static void Cancel(MonoBehaviour owner, string name) => timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.name == name);

        internal static void Invoke(MonoBehaviour b, string name)
        {
            var method = Method(b, name);
            if (method == null || method.GetParameters().Length > 0)
            {
                Console.Error.WriteLine($"Trying to Invoke method: {b.GetType().Name}.{name} couldn't be called.");
                return;
            }
            Call(b, method, null);
        }

        public static MethodInfo Method(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);
            }
            return method;
        }

        static void Send(MonoBehaviour b, string name)
        {
            var method = Method(b, name);
            if (method != null && method.GetParameters().Length == 0)
            {
                Call(b, method, null);
            }
        }

        internal static void Call(MonoBehaviour b, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
    }
}

namespace UnityEngine.UI
{
    public class Scrollbar : MonoBehaviour
    {
        public float value;
    }
}
