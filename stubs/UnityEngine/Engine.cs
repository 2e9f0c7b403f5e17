// Stand-in for the Unity engine: the frame loop, scenes, time, input, saved preferences and logging.
// play/ (the host) gives it the build list, sets each frame's input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static (string name, Action build)[] scenes;
        public static TextWriter output = Console.Out;
        public static int frame;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static bool loading;
        internal static int scene, pending = -1;

        internal class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public float left, rate;
        }

        public static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToArray();

        public static void Print(object message) => output.WriteLine(frame + ": " + message);

        // Empieza de cero: sin objetos, con el tiempo corriendo y la misma semilla
        public static void Begin(int index)
        {
            foreach (var g in objects.ToArray()) Kill(g);
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            Physics2D.contacts.Clear();
            frame = 0;
            pending = -1;
            Time.timeScale = 1;
            Random.InitState(0);
            Application.quitting = false;
            Input.Set(new KeyCode[0], false, Vector2.zero);
            Load(index);
        }

        static void Load(int index)
        {
            scene = index;
            Print("scene " + index + " " + scenes[index].name);
            int first = objects.Count;
            loading = true;
            scenes[index].build();
            loading = false;
            // Como Unity al deserializar: Awake y OnEnable despues de poner todos los campos
            foreach (var g in objects.Skip(first).ToArray())
                if (g.activeInHierarchy)
                    foreach (var c in g.components.ToArray()) c.Wake(true);
        }

        static IEnumerable<Component> Running()
        {
            foreach (var c in Live().SelectMany(g => g.components).ToArray())
                if (c.on && !c.destroyed && c.gameObject.activeInHierarchy) yield return c;
        }

        // events: lo que la interfaz hace este frame (los botones), antes de los Update
        public static void Frame(Action events = null)
        {
            frame++;
            foreach (var c in Running())
                if (!c.started)
                {
                    c.started = true;
                    c.Send("Start");
                }
            if (Time.timeScale != 0) Physics2D.Step();
            if (Input.GetMouseButtonDown(0))
                foreach (var box in Live().SelectMany(g => g.components).OfType<BoxCollider2D>().Where(b => b.Holds(Input.point)).ToArray())
                    box.gameObject.SendMessage("OnMouseDown", null);
            events?.Invoke();
            foreach (var c in Running()) if (c.started) c.Send("Update");
            foreach (var r in routines.ToArray())
            {
                if (r.frame == frame) continue;
                if (r.owner.destroyed) routines.Remove(r);
                else if (!(r.routine.Current is WaitForSeconds w && (w.left -= Time.deltaTime) > 0.001f) && !Step(r.routine))
                    routines.Remove(r);
            }
            foreach (var i in invokes.ToArray())
                if (!i.owner.destroyed && (i.left -= Time.deltaTime) <= 0.001f)
                {
                    i.left += i.rate;
                    i.owner.Send(i.method);
                }
            foreach (var c in Running()) if (c.started) c.Send("LateUpdate");
            foreach (var o in destroys.ToArray()) Kill(o);
            destroys.Clear();
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                foreach (var g in objects.Where(g => !g.kept).ToArray()) Kill(g);
                Load(index);
            }
        }

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var child in objects.Where(x => x.transform.parent == g.transform).ToArray()) Kill(child);
                objects.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine)) routines.Add((owner, routine, frame));
        }

        static bool Step(IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Error(e); return false; }
        }

        // Los mensajes se buscan por nombre, sean privados o publicos
        internal static void Send(Component c, string message, object arg)
        {
            var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null); }
            catch (Exception e) { Error(e); }
        }

        // Como la consola de Unity: el error se escribe y el juego sigue
        static void Error(Exception e) => Print(e.GetType().Name + ": " + e.Message);
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Unity measures deltaTime from the real length of each frame; here every frame lasts a
        /// fixed 0.02 s times timeScale.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    /// <summary>
    /// Only these six keys exist, unlike Unity's KeyCode with many more, so any other key name in
    /// the input fails to parse.
    /// </summary>
    public enum KeyCode { Space, UpArrow, LeftArrow, RightArrow, P, L }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static bool mouse, mouseBefore;
        public static Vector2 point;

        public static void Set(IEnumerable<KeyCode> keys, bool click, Vector2 at)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            mouseBefore = mouse;
            mouse = click;
            point = at;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        /// <summary>
        /// The button number is ignored, so every mouse button reads as the one click; Unity tells
        /// buttons apart.
        /// </summary>
        public static bool GetMouseButton(int button) => mouse;
        public static bool GetMouseButtonDown(int button) => mouse && !mouseBefore;
        /// <summary>
        /// The axis name is ignored and the value jumps straight to -1, 0 or 1 from the arrows;
        /// Unity reads the named axis from its Input Manager, where Horizontal also takes A and D
        /// and is smoothed over frames.
        /// </summary>
        public static float GetAxis(string axisName) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
    }

    public static class Debug
    {
        /// <summary>
        /// Unlike Unity's console, the message goes to the output with the frame number in front.
        /// </summary>
        public static void Log(object message) => Engine.Print(message);
    }

    public static class Application
    {
        public static bool quitting;
        public static void Quit() => quitting = true;
    }

    // Se guardan en playerprefs.txt en la carpeta de trabajo
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        /// <summary>
        /// Unity removes the stored keys; this only clears the copy in memory, and playerprefs.txt
        /// keeps the old values until Save.
        /// </summary>
        public static void DeleteAll() => prefs = new Dictionary<string, int>();
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, and reseeded with 0 by Engine.Begin, so each run gives the same sequence;
        /// Unity seeds differently at each start.
        /// </summary>
        static System.Random random = new System.Random(0);
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public Vector2 normalized => this / Math.Max((float)Math.Sqrt(x * x + y * y), 1e-9f);
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public Vector3 normalized => ((Vector2)this).normalized;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.scenes[Engine.scene].name };
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Engine.pending = Array.FindIndex(Engine.scenes, s => s.name == sceneName);
    }
}
