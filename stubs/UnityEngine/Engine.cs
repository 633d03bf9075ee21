// Stand-in for Unity's engine core (UnityEngine): objects and components, transforms, the frame
// loop with its messages, coroutines, contacts and destroys, time and prefs. Only what the
// project's scripts, src/Escenas.cs and the host call; shared/DESIGN.md says how it behaves.
using System;
using System.Collections;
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

        static bool IsNull(Object o) => o is null || (o is Component c ? c.gameObject is null || c.gameObject.destroyed : o.destroyed);
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.localScale = source.transform.localScale;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Children of the original are not copied, and the copied fields are shallow, unlike
            // Unity. Unity copies the whole hierarchy and points references inside it at the new
            // copies.
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            // No Awake is sent to the copy here; its scripts first hear Start in the next frame.
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t)
        {
            // Destroying a component here removes its whole GameObject, unlike Unity, which
            // removes only that component.
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (!go) return;
            double due = Time.now + t;
            Runtime.destroys[go] = Runtime.destroys.TryGetValue(go, out double asked) ? Math.Min(asked, due) : due;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        /// <summary>inScene false makes a prefab: it stays out of the scene until instantiated.</summary>
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene) Runtime.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This stub only sets the flag; Unity also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable is sent when a component is added here, unlike Unity.
            // RequireComponent is not acted on either.
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => Runtime.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Runtime.Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Runtime.Resume(new Runtime.Routine { owner = this, body = routine });
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = p; rotation = r; }
        }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, pivot, anchoredPosition;
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // This stub ignores the camera and the rect's rotation and scale, and always returns
            // true, while Unity maps the point through them.
            localPoint = new Vector2(screenPoint.x - rect.position.x, screenPoint.y - rect.position.y);
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored here, while Unity adds the required component when the
        /// script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Here the quitting event fires at once, and the host stops on it.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
        internal static void Reset() => quitting = null;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>The player loop: frames of 0.02 s of game time, run by the host.</summary>
    public static class Runtime
    {
        public const float FrameSeconds = 0.02f;
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        static int frame;

        /// <summary>A fresh start: no objects, empty prefs, time 0.</summary>
        public static void Reset()
        {
            Clear();
            PlayerPrefs.values.Clear();
            Time.now = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            AudioListener.volume = 1;
            Random.generator = new System.Random(0);
            Social.Active = null;
            Application.Reset();
            pendingScene = null;
            frame = 0;
        }

        static void Clear()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            contacts.Clear();
            ignored.Clear();
        }

        /// <summary>Every object of the scene goes, and the scene built for that name comes.</summary>
        public static void LoadScene(string name)
        {
            Clear();
            SceneManager.scenes[name]();
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy).ToList();

        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>One frame; input, such as a press or a click, comes between Start and Update.</summary>
        public static void Frame(Action input = null)
        {
            frame++;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.now += Time.deltaTime;
            List<GameObject> present = objects.ToList();
            List<MonoBehaviour> Scripts() => present.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();

            foreach (MonoBehaviour s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            input?.Invoke();
            foreach (MonoBehaviour s in Scripts().Where(s => s.started)) Send(s, "Update");
            routines.RemoveAll(r => !r.owner);
            foreach (Routine r in routines.ToList().Where(r => r.frame < frame && Time.now >= r.due - 1e-4))
            {
                routines.Remove(r);
                Resume(r);
            }
            foreach (AI.NavMeshAgent agent in present.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<AI.NavMeshAgent>()))
                agent.Move();
            foreach (MonoBehaviour s in Scripts().Where(s => s.started)) Send(s, "LateUpdate");
            Touch(present);
            foreach (GameObject g in destroys.Where(d => d.Value <= Time.now + 1e-4).Select(d => d.Key).ToList())
                Remove(g);
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static void Remove(GameObject g)
        {
            destroys.Remove(g);
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children) Remove(child.gameObject);
        }

        /// <summary>Runs a coroutine up to its next yield and schedules what follows it.</summary>
        internal static void Resume(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(r.owner, e); return; }
            if (!more) return;
            r.frame = frame;
            r.due = Time.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method is null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(target, e.InnerException); }
        }

        // As in Unity, a script's exception is reported and the frame goes on.
        internal static void Report(MonoBehaviour script, Exception e) =>
            Console.Error.WriteLine($"{e.GetType().Name} in {script.GetType().Name}: {e.Message}");

        /// <summary>Collider circles on the x-z plane: contacts that begin and end this frame.</summary>
        static void Touch(List<GameObject> present)
        {
            List<Collider> colliders = present.Where(g => g && g.activeInHierarchy)
                .Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (!ignored.Contains((a, b)) && Mathf.Sqrt(d.x * d.x + d.z * d.z) < a.Radius + b.Radius)
                        now.Add((a, b));
                }
            List<(Collider, Collider)> entered = now.Where(p => !contacts.Contains(p)).ToList();
            List<(Collider, Collider)> exited = contacts.Where(p => !now.Contains(p) && colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToList();
            contacts.Clear();
            contacts.UnionWith(now);
            foreach ((Collider a, Collider b) in entered) Collide(a, b, "OnCollisionEnter");
            foreach ((Collider a, Collider b) in exited) Collide(a, b, "OnCollisionExit");
        }

        static void Collide(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(s, message, new Collision { gameObject = b.gameObject });
            foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(s, message, new Collision { gameObject = a.gameObject });
        }

        internal static void EndContact(Collider a, Collider b)
        {
            contacts.Remove((a, b));
            contacts.Remove((b, a));
        }
    }
}
