// Stand-in for the Unity engine (UnityEngine): a plain scene of GameObjects and components, a frame
// loop that the host drives (Host), box overlaps for 2D collisions, input, saved settings and the
// small services the scripts call. Nothing is drawn or heard; there is no hierarchy and no gravity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    /// <summary>A rotation about z only, in degrees.</summary>
    public struct Quaternion
    {
        internal float angle;
        public static Quaternion identity => new Quaternion();
        /// <summary>
        /// Only z is kept, unlike Unity, where x and y also rotate.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };
        public Vector3 eulerAngles => new Vector3(0, 0, angle);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public class Object
    {
        internal bool destroyed;
        internal virtual bool IsDestroyed => destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.IsDestroyed;

        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = original.Copy();
            // The copy only takes the parent's position and gets no parent. Unity makes the copy a
            // child of parent.
            copy.transform.position = parent.position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject") : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab) Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        /// <summary>Turning an inactive object on calls OnEnable of its started behaviours (Start calls it the first time).</summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !active;
            // Turning an object off calls no OnDisable here, unlike Unity, which calls it on the
            // object's enabled behaviours.
            active = value;
            if (enabling)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.started && b.enabled).ToList()) Host.Call(b, "OnEnable");
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that was never defined gives an empty array here, unlike Unity, which throws for
        /// an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.active && !o.destroyed && o.tag == tag).ToArray();

        /// <summary>A copy in the scene; references to the original and its components point at the copy.</summary>
        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component k = c.Clone();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
            }
            foreach (Component k in copy.components)
                for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(k);
                        if (v == this) f.SetValue(k, copy);
                        else if (v is Component c && c.gameObject == this) f.SetValue(k, copy.components[components.IndexOf(c)]);
                    }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool IsDestroyed => gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the named method after the given seconds of scaled time, even on an inactive object.</summary>
        public void Invoke(string methodName, float time) => Host.timers.Add((this, methodName, Time.time + time));
        public void CancelInvoke(string methodName) => Host.timers.RemoveAll(t => t.target == this && t.method == methodName);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localPosition { get => position; set => position = value; }

        public Vector3 right
        {
            get
            {
                float a = rotation.angle * MathF.PI / 180f;
                return new Vector3(MathF.Cos(a), MathF.Sin(a), 0);
            }
        }

        /// <summary>
        /// The x and y angles are ignored here, unlike Unity, which rotates about all three axes.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation.angle += zAngle;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;
        public void AddForce(Vector2 force) => this.force += force;
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                p.y + (position.y / Screen.height * 2 - 1) * orthographicSize, p.z + position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, where it reports the real screen or window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode { None, Escape, F, Q, S, W }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Keys and touches that the host gave for the current frame.</summary>
    public static class Input
    {
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>
        /// Nothing is heard and isPlaying stays true for good, unlike Unity, where it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class ParticleSystem : Component { }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        /// <summary>
        /// max is never returned here, unlike Unity's float Range, which includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    /// <summary>Saved values, held for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName = "";
        public static string openedURL;
        public static bool quitRequested;

        /// <summary>Records the scene and clears the current one; the host then makes the new scene's objects.</summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Host.Clear();
        }

        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>The host's part of the engine: the scene's objects, Invoke timers, input and the frame loop.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> timers = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        /// <summary>Answers of outside services, given at the end of the next frame.</summary>
        internal static readonly List<Action> replies = new List<Action>();
        const float FixedStep = 0.02f;
        static float fixedTime;
        static readonly HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        /// <summary>An object outside the scene that does not run; its Instantiate copies do.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void Press(KeyCode key) => Input.keys.Add(key);
        public static void Tap(Vector2 position) => Input.touches.Add(new Touch { position = position, phase = TouchPhase.Began });

        /// <summary>
        /// One frame of the given seconds: OnEnable and Start, a FixedUpdate and physics step for each
        /// 0.02 s of scaled time (none in some frames, several in others), Update, timers, replies, Destroy.
        /// </summary>
        public static void Frame(float seconds)
        {
            float frameTime = Time.deltaTime = seconds * Time.timeScale;
            Time.time += frameTime;
            foreach (MonoBehaviour b in Behaviours(false))
            {
                b.started = true;
                // OnEnable waits for the first frame after the component is added and comes just
                // before Start. Unity calls OnEnable inside AddComponent on an active object.
                Call(b, "OnEnable");
                Call(b, "Start");
            }
            Time.deltaTime = FixedStep;
            for (fixedTime += frameTime; fixedTime >= FixedStep; fixedTime -= FixedStep)
            {
                foreach (MonoBehaviour b in Behaviours(true)) Call(b, "FixedUpdate");
                Physics();
            }
            Time.deltaTime = frameTime;
            foreach (MonoBehaviour b in Behaviours(true)) Call(b, "Update");
            foreach (var t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (t.target) Call(t.target, t.method);
            }
            List<Action> answered = replies.ToList();
            replies.Clear();
            answered.ForEach(reply => reply());
            // Only GameObjects are removed here. A component passed to Destroy stays, unlike
            // Unity, which removes that component.
            foreach (GameObject o in destroyQueue.OfType<GameObject>())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            destroyQueue.Clear();
            timers.RemoveAll(t => !t.target);
            touching.RemoveWhere(p => p.Item1.destroyed || p.Item2.destroyed);
            Input.keys.Clear();
            Input.touches.Clear();
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int frames = (int)MathF.Round(seconds / step); frames > 0; frames--) Frame(step);
        }

        internal static void Clear()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            timers.Clear();
            destroyQueue.Clear();
            touching.Clear();
            fixedTime = 0;
        }

        static IEnumerable<MonoBehaviour> Behaviours(bool started)
        {
            foreach (GameObject o in objects.ToList())
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    if (o.active && !o.destroyed && b.enabled && b.started == started) yield return b;
        }

        /// <summary>Like Unity, an exception in a script's message is logged and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string method, params object[] args)
        {
            try
            {
                b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>Pushes bodies (mass 1) by their forces and moves them by their velocity, then reports each new overlap of two boxes, one at least with a body.</summary>
        static void Physics()
        {
            List<GameObject> live = objects.Where(o => o.active && !o.destroyed).ToList();
            foreach (GameObject o in live)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body == null) continue;
                body.velocity += body.force * Time.deltaTime;
                body.force = Vector2.zero;
                o.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<GameObject> boxes = live.Where(o => o.GetComponent<BoxCollider2D>() != null).ToList();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    GameObject a = boxes[i], b = boxes[j];
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    // Overlapping bodies are only reported, never pushed apart, unlike Unity,
                    // where solid colliders stop or bounce off each other.
                    if (!Overlap(a, b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Collide(a, b);
                        Collide(b, a);
                    }
                }
        }

        static bool Overlap(GameObject a, GameObject b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector2 sa = Size(a), sb = Size(b);
            return Math.Abs(d.x) * 2 < sa.x + sb.x && Math.Abs(d.y) * 2 < sa.y + sb.y;
        }

        static Vector2 Size(GameObject o)
        {
            Vector2 size = o.GetComponent<BoxCollider2D>().size;
            Vector3 scale = o.transform.localScale;
            return new Vector2(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y));
        }

        static void Collide(GameObject self, GameObject other)
        {
            foreach (MonoBehaviour b in self.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnCollisionEnter2D", new Collision2D(other));
        }
    }
}
