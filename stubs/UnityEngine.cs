// Stand-in for the Unity engine (UnityEngine namespace): a plain replacement that lets the game's
// scripts run outside the engine. It holds only the members the scripts, the start program and the
// tests call, and keeps the engine rules the scripts rely on: Awake and Start timing, coroutines and
// InvokeRepeating on scaled time, Destroy at the end of the frame, trigger messages between box
// colliders. It draws nothing and plays no sound. Engine.Frame runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Copies a game object with its scripts and children.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject copy = (original as GameObject).Copy(null);
            copy.name += "(Clone)";
            copy.WakeTree();
            return copy as T;
        }

        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.toDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) WakeTree();
            else Engine.StopCoroutinesOfInactive();
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy && !Engine.Loading) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Runs Awake on the scripts of this object and its children that are now shown.</summary>
        internal void WakeTree()
        {
            if (!activeInHierarchy || Engine.Loading) return;
            foreach (Component c in components.ToList()) Engine.Wake(c);
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.WakeTree();
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.SetParent(parent, false);
            foreach (Component c in components.Where(c => !(c is Transform))) copy.Attach(c.CloneFor());
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.Copy(copy.transform);
            return copy;
        }

        /// <summary>Finds an object by its name, or by a path of names such as "cashPanel/enter".
        /// Unlike the engine's, it finds hidden objects too: the start program looks them up.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject go in Engine.objects)
            {
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (t != null && i >= 0 && t.gameObject.name == parts[i]) { t = t.parent; i--; }
                if (i < 0) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal bool awake, started;

        /// <summary>The scripts of type T on this object and all below it, shown or hidden.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            gameObject.transform.Tree().Where(t => includeInactive || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();

        internal virtual Component CloneFor()
        {
            var c = (Component)MemberwiseClone();
            c.awake = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy) return null;
            var co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Step(0);
            return co;
        }

        /// <summary>Calls the method of that name after delay seconds, then every rate seconds, on scaled time.</summary>
        public void InvokeRepeating(string methodName, float delay, float rate) =>
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Time.time + delay, rate = rate });

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        float wait;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>Lets dt seconds of scaled time pass, then runs the routine on to its next wait:
        /// a WaitForSeconds, or the next frame for any other value. Hiding or destroying the owner
        /// marks it done (Engine.StopCoroutinesOfInactive).</summary>
        internal void Step(float dt)
        {
            wait -= dt;
            if (done || wait > 1e-4f) return;
            if (!routine.MoveNext()) { done = true; return; }
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's player loop: the start program and the tests run frames through it.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invoke> invokes = new List<Invoke>();
        internal static List<Object> toDestroy = new List<Object>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        /// <summary>While true, added scripts wait for EndLoad to be woken, as a scene's scripts
        /// wait until every object of the scene is made and its fields are filled.</summary>
        public static bool Loading;

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Clears the scene and the clock, for a new load.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            invokes = new List<Invoke>();
            toDestroy = new List<Object>();
            touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            Time.time = 0;
            Time.timeScale = 1;
            iTween.tweens.Clear();
        }

        public static void EndLoad()
        {
            Loading = false;
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null) go.WakeTree();
        }

        internal static void Wake(Component c)
        {
            if (c.awake) return;
            c.awake = true;
            Call(c, "Awake");
        }

        static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                args.Select(a => a.GetType()).Select(t => t == typeof(BoxCollider2D) ? typeof(Collider2D) : t).ToArray(), null);
            try { m?.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Runs one frame of dt seconds of real time: Start, triggers, invokes,
        /// coroutines and tweens on scaled time, then the destroys of the frame.</summary>
        public static void Frame(float dt)
        {
            float scaled = dt * Time.timeScale;
            Time.deltaTime = scaled;
            Time.time += scaled;
            foreach (GameObject go in objects.ToList())
                foreach (var c in go.components.OfType<Behaviour>().ToList())
                    if (!c.started && c.awake && c.enabled && go.activeInHierarchy) { c.started = true; Call(c, "Start"); }
            Triggers();
            foreach (Invoke i in invokes.ToList())
                if (invokes.Contains(i) && i.due <= Time.time + 1e-4f)
                {
                    i.due += i.rate;
                    Call(i.owner, i.method);
                }
            foreach (Coroutine co in coroutines.ToList()) co.Step(scaled);
            coroutines.RemoveAll(co => co.done);
            iTween.Update(scaled);
            foreach (Object o in toDestroy.Distinct().ToList())
            {
                var go = o as GameObject ?? (o as Component)?.gameObject;
                foreach (Transform t in go.transform.Tree()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
                go.transform.SetParent(null, false);
            }
            toDestroy.Clear();
            StopCoroutinesOfInactive();
        }

        internal static void StopCoroutinesOfInactive()
        {
            foreach (Coroutine co in coroutines)
                if (!co.owner.gameObject.activeInHierarchy || co.owner.gameObject.destroyed) co.done = true;
            invokes.RemoveAll(i => i.owner.gameObject.destroyed);
        }

        /// <summary>Sends OnTriggerEnter2D to the scripts of both objects for each pair of enabled
        /// boxes of shown objects that has started to overlap since the last frame.</summary>
        static void Triggers()
        {
            var boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null && b.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in now.ToList())
            {
                if (touching.Contains((a, b))) continue;
                if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) { now.Remove((a, b)); continue; }
                foreach (var s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", b);
                foreach (var s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", a);
            }
            touching = now;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device: playing does nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    /// <summary>Remembers the last trigger set; there are no animations.</summary>
    public class Animator : Behaviour
    {
        public string lastTrigger;
        public void SetTrigger(string name) => lastTrigger = name;
    }

    public class Collider2D : Behaviour { }

    /// <summary>A box of size around the object's world position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(10, 10);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public static class Resources
    {
        /// <summary>A sprite when Resources/NAME.png lies beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite(path) as T : null;
    }

    /// <summary>Kept in a file beside the program, as the engine keeps them on disk.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, int> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(file);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
    }

    /// <summary>Maps screen to world one to one.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        /// <summary>The pointer; the start program and the tests set it.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
    }
}

namespace UnityEngine
{
    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }
}
