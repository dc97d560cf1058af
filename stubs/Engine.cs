// Plain stand-in for the Unity engine's player loop, input, physics queries and the small static
// services the scripts call. Engine is the stand-in's own face to the host (example/): it holds the
// scene's objects, runs frames at 60 a second, loads scenes through host-registered builders and
// prints what a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        static int frame;
        public static bool quit;
        static string nextScene;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();

        class Routine { public Component owner; public IEnumerator e; public int until; }

        public static void Print(string line) => Out.WriteLine(line);

        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Print("scene " + name);
            TextWriter o = Out;
            Out = TextWriter.Null;
            try { scenes[name](); } finally { Out = o; }
        }

        /// <summary>A prefab is kept out of the scene; Instantiate puts copies in.</summary>
        public static void Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform c in g.transform) Prefab(c.gameObject);
        }

        /// <summary>One frame: Start, physics (bodies, timelines), the host's trigger and collision
        /// messages, Update, LateUpdate, coroutines, destroys, then a requested scene load.</summary>
        public static void Frame(Action physics = null)
        {
            frame++;
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (Component c in Live<Component>().ToList()) c.Tick();
            physics?.Invoke();
            foreach (string m in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started).ToList())
                    if (!b.destroyed) Call(b, m);
            foreach (Routine r in routines.ToList())
                if (r.until <= frame && routines.Contains(r)) Step(r);
            foreach (Object o in doomed.ToList()) o.Remove();
            doomed.Clear();
            Input.down.Clear();
            Input.up.Clear();
            if (nextScene != null)
            {
                string s = nextScene;
                nextScene = null;
                Load(s);
            }
        }

        static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled);

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static void Run(Component owner, IEnumerator e) => Step(new Routine { owner = owner, e = e });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.owner != null && (r.owner.destroyed || r.owner.gameObject.destroyed)) return;
            if (!r.e.MoveNext()) return;
            r.until = frame + (r.e.Current is WaitForSeconds w ? Math.Max(1, (int)Math.Round(w.seconds * 60)) : 1);
            routines.Add(r);
        }

        internal static IEnumerator Later(float seconds, Action a)
        {
            yield return new WaitForSeconds(seconds);
            a();
        }

        internal static void Destroy(Object o, float t)
        {
            if (t > 0) Run(null, Later(t, () => doomed.Add(o)));
            else doomed.Add(o);
        }

        internal static void LoadLater(string name) => nextScene = name;
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }

    public static class Time
    {
        /// <summary>
        /// Always 1/60 of a second here, where Unity reports the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    /// <summary>
    /// Lists only the keys used here, in an order of the stub's own, so the numbers differ from
    /// Unity's KeyCode values. Mouse0 + 1 still gives Mouse1.
    /// </summary>
    public enum KeyCode { None, B, F, M, Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Equals, Minus, LeftControl, Mouse0, Mouse1 }

    /// <summary>The host fills these for the coming frame; down and up last one frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetMouseButtonDown(int b) => down.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => up.Contains(KeyCode.Mouse0 + b);
        /// <summary>
        /// Only Fire1 is known, on the left mouse button or left Control. Any other name gives
        /// false here, where Unity reads the Input Manager and throws for a name that is not set
        /// up.
        /// </summary>
        public static bool GetButtonDown(string b) => b == "Fire1" && (GetMouseButtonDown(0) || GetKeyDown(KeyCode.LeftControl));
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>Every active, enabled collider is a sphere at its object's position; a ray that
        /// starts inside one passes it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
            {
                float r = c is SphereCollider s ? s.radius : 0.5f;
                Vector3 oc = c.transform.position - origin;
                float t = Vector3.Dot(oc, d);
                float miss = oc.sqrMagnitude - t * t;
                if (!c.enabled || oc.magnitude <= r || t < 0 || miss > r * r) continue;
                float dist = t - (float)Math.Sqrt(r * r - miss);
                if (dist <= best)
                {
                    best = dist;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080, where Unity gives the size of the actual window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>
        /// Only sets Engine.quit, which Host.Main checks before reading the next command, where
        /// Unity ends the player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);
    }

    public static class Random
    {
        static readonly System.Random r = new System.Random();
        public static int Range(int min, int max) => r.Next(min, max);
    }

    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame every object is dropped and the host builds the scene.</summary>
        public static void LoadScene(string name) => Engine.LoadLater(name);
    }
}
