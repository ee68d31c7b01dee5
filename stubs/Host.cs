// Stand-in for the engine (not the engine): its frame loop, which the host program (the example or a
// test) runs. Each frame: 2D physics, Start, Update (newest object first), invokes, coroutines, then
// the destroys that are due and a scene load. What happens outside the scene (sounds, ads, addresses
// opened, quit) is written to Events; exceptions thrown by scripts to Errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;
        public static readonly List<string> Events = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static int ActiveScene;

        internal class Timed { public MonoBehaviour owner; public string method; public IEnumerator routine; public double at; public float repeat; public int frame; }

        internal static int lastId, frame;
        internal static double time;
        internal static int? pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timed> invokes = new List<Timed>(), coroutines = new List<Timed>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static List<Component> awakeLater;
        static Action<int> build;

        public static double Seconds => time;

        // Clears everything, then builds scene 0 with the given scene builder and runs its first frame.
        public static void Start(Action<int> sceneBuilder)
        {
            objects.ToList().ForEach(DestroyNow);
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            Events.Clear();
            Errors.Clear();
            QuitRequested = false;
            time = frame = 0;
            pendingScene = null;
            UnityEngine.Time.timeScale = 1;
            Input.Clear();
            Camera.main = new Camera();
            PlayerPrefs.DeleteAll();
            Random.InitState(1);
            AppStore.AnswersPaid = false;
            build = sceneBuilder;
            Load(0);
            Frame();
        }

        // A prefab: an object outside the scene that only Instantiate brings to life.
        public static GameObject Prefab(string name, string tag) => new GameObject(name, true) { tag = tag };

        public static void Tap(float x, float y)
        {
            Input.Tap(x, y);
            Frame();
            Input.Clear();
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
            Input.Clear();
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0 && !QuitRequested; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            time += UnityEngine.Time.deltaTime;
            Physics();
            MonoBehaviour[] newestFirst = Live().Reverse().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour m in newestFirst)
            {
                if (!m.started && m.isActiveAndEnabled)
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (MonoBehaviour m in newestFirst)
            {
                if (m.started && m.isActiveAndEnabled)
                {
                    Call(m, "Update");
                }
            }
            foreach (Timed invoke in invokes.ToArray())
            {
                if (Ready(invoke, invokes))
                {
                    invoke.at += invoke.repeat;
                    Call(invoke.owner, invoke.method);
                }
            }
            foreach (Timed routine in coroutines.ToArray())
            {
                if (Ready(routine, coroutines) && routine.frame < frame)
                {
                    Advance(routine);
                }
            }
            DestroyDue();
            if (pendingScene is int scene)
            {
                pendingScene = null;
                objects.Where(go => !go.kept).ToList().ForEach(DestroyNow);
                Load(scene);
            }
        }

        // A destroyed owner drops its invokes and coroutines; an inactive one holds them.
        static bool Ready(Timed timed, List<Timed> list)
        {
            if (timed.owner == null)
            {
                list.Remove(timed);
                return false;
            }
            // An inactive owner's coroutines wait here and resume when it is active again; Unity
            // stops an object's coroutines when it is deactivated.
            return timed.owner.gameObject.activeInHierarchy && time >= timed.at - 1e-6;
        }

        static void Load(int scene)
        {
            ActiveScene = scene;
            awakeLater = new List<Component>();
            build(scene);
            List<Component> built = awakeLater;
            awakeLater = null;
            built.ForEach(Awake);
            DestroyDue();
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(go => go.activeInHierarchy);

        internal static void Awake(Component c)
        {
            // Only the prefab flag is checked, so scripts on inactive objects get Awake too; Unity
            // waits until the object is first active.
            if (c is MonoBehaviour && !c.go.prefab)
            {
                if (awakeLater != null)
                {
                    awakeLater.Add(c);
                }
                else
                {
                    Call(c, "Awake");
                }
            }
        }

        internal static void Destroy(Object target, float delay) => destroys.Add((target, time + delay));

        static void DestroyDue()
        {
            foreach (var due in destroys.Where(d => time >= d.at - 1e-6).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due.target);
            }
        }

        static void DestroyNow(Object target)
        {
            target.destroyed = true;
            if (target is GameObject go)
            {
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timed timed = new Timed { owner = owner, routine = routine };
            coroutines.Add(timed);
            Advance(timed);
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled seconds.
        static void Advance(Timed timed)
        {
            timed.frame = frame;
            try
            {
                if (timed.routine.MoveNext())
                {
                    timed.at = timed.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
                    return;
                }
            }
            catch (Exception e)
            {
                Report(timed.owner, "coroutine", e);
            }
            coroutines.Remove(timed);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a script's message (Awake, Start, Update, an invoked or a physics message) if it has it.
        internal static void Call(Component target, string name, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), name), out MethodInfo method))
            {
                method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(target.GetType(), name)] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(target, name, e.InnerException);
            }
        }

        static void Report(Component target, string name, Exception e)
        {
            string error = target.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(error);
            Console.Error.WriteLine(error);
        }

        // Boxes around their objects' positions; a pair that begins to overlap gets its messages once.
        static void Physics()
        {
            Collider2D[] colliders = AllColliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.go != b.go && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            entered.Add((a, b));
                        }
                    }
                }
            }
            contacts = now;
            foreach (var (a, b) in entered)
            {
                // Any two enabled boxes on different objects get these messages, and only the
                // Enter ones. Unity needs a Rigidbody2D on one of the pair, and also sends Stay
                // and Exit.
                bool trigger = a.isTrigger || b.isTrigger;
                Send(a.go, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { gameObject = b.go });
                Send(b.go, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { gameObject = a.go });
            }
        }

        internal static Collider2D[] AllColliders() =>
            Live().SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled).OrderBy(c => c.id).ToArray();

        static void Send(GameObject go, string message, object argument)
        {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
            {
                Call(m, message, argument);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>
        /// Each frame lasts a fixed 0.02 s times timeScale, so 50 frames make a second. Unity's
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Host.Step * timeScale;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        static bool tapped;
        internal static KeyCode key;

        public static Vector3 mousePosition { get; private set; }

        internal static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            tapped = true;
        }

        internal static void Clear()
        {
            tapped = false;
            key = KeyCode.None;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;

        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && key == k;
    }

    // A portrait screen of 600 x 1000 pixels, origin bottom left, showing world x -3..3 and y -5..5.
    public class Camera
    {
        /// <summary>
        /// A plain static field here, where Unity looks up the camera tagged MainCamera.
        /// </summary>
        public static Camera main = new Camera();

        public float orthographicSize = 5f, aspect = 0.6f;
        public int pixelWidth = 600, pixelHeight = 1000;

        /// <summary>
        /// The mapping assumes the camera sits at the origin and passes z through unchanged. Unity
        /// offsets the result by the camera's position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(
            (p.x / pixelWidth * 2 - 1) * orthographicSize * aspect, (p.y / pixelHeight * 2 - 1) * orthographicSize, p.z);
    }

    // A box of the given size around its object's position.
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Unity's Collider2D is abstract and has no size (BoxCollider2D has one). This box also
        /// ignores rotation, scale and offset.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Holds(Vector2 p) =>
            Math.Abs(p.x - transform.position.x) * 2 <= size.x && Math.Abs(p.y - transform.position.y) * 2 <= size.y;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x &&
            Math.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        // Only the zero-length cast the scripts make: the first-created collider holding the point.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
            new RaycastHit2D { collider = Host.AllColliders().FirstOrDefault(c => c.Holds(origin)), point = origin };
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only records the request; Unity's player closes the application.
            Host.QuitRequested = true;
            Host.Events.Add("quit");
        }

        public static void OpenURL(string url) => Host.Events.Add("open " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Host.ActiveScene };

        // Takes effect at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}
