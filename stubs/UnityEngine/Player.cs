// A stand-in for the Unity engine: the player loop that builds scenes and plays frames from input lines,
// with the logging, quitting, scene loading and events that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// The host's part: scenes registered by name, built anew on load, and played a frame at a time.
    public static class Player
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour owner, IEnumerator routine)>();
        internal static string sceneToLoad;
        static GameObject pressed;

        /// Loads the scene, then plays standard input a line at a time and prints the scene after each line:
        /// each active object's name, position, z angle and, with a SpriteRenderer, sorting layer and alpha.
        public static void Run(string scene, TextReader input)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Load(scene);
            string line;
            while (!quit && (line = input.ReadLine()) != null)
            {
                Play(line);
                foreach (GameObject o in objects.Where(o => o.activeSelf))
                {
                    Vector3 p = o.transform.position;
                    SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
                    Console.WriteLine($"{o.name} ({p.x:0.00}, {p.y:0.00}, {p.z:0.00}) {o.transform.eulerAngles.z:0.0}"
                        + (renderer == null ? "" : $" {renderer.sortingLayerName} {renderer.color.a:0.00}"));
                }
            }
        }

        /// Drops the scene and builds the named one anew; Awake goes to every behaviour once it is built.
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            pressed = null;
            quit = false;
            scenes[name]();
            Send("Awake");
        }

        /// An optional frame count (default 1), then Name=value pairs held for those frames; what it leaves out is 0.
        public static void Play(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = words.Length > 0 && int.TryParse(words[0], out int count) ? count : 1;
            Input.now = words.Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1], CultureInfo.InvariantCulture));
            for (int i = 0; i < frames && !quit; i++)
            {
                Frame();
            }
        }

        /// Start where due, FixedUpdate, the physics step, mouse messages, Update, coroutine steps; then a pending load.
        static void Frame()
        {
            Time.time += Time.deltaTime;
            List<(MonoBehaviour owner, IEnumerator routine)> due = routines.ToList();
            Send("Start");
            Send("FixedUpdate");
            foreach (Rigidbody2D body in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime;
            }
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                // Unity would ask the objects' colliders; here an object that has OnMouseDown is hit within one unit.
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                pressed = objects.FirstOrDefault(o => o.activeSelf
                    && o.components.OfType<MonoBehaviour>().Any(b => b.Message("OnMouseDown") != null)
                    && new Vector3(o.transform.position.x - point.x, o.transform.position.y - point.y, 0f).sqrMagnitude < 1f);
                if (pressed != null)
                {
                    Send("OnMouseDown", pressed);
                }
            }
            else if (pressed != null && !Input.GetButton("Mouse0"))
            {
                Send("OnMouseUp", pressed);
                pressed = null;
            }
            Send("Update");
            foreach ((MonoBehaviour owner, IEnumerator routine) step in due)
            {
                if (!step.owner.gameObject.activeSelf || !step.routine.MoveNext())
                {
                    routines.Remove(step);
                }
            }
            Input.last = Input.now;
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        /// Sends a message to the behaviours of the active objects (or of one object); Start only once each.
        static void Send(string message, GameObject to = null)
        {
            foreach (MonoBehaviour behaviour in objects.Where(o => to == null || o == to).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.gameObject.activeSelf || (message == "Start" && behaviour.started))
                {
                    continue;
                }
                behaviour.started |= message == "Start";
                behaviour.Message(message)?.Invoke(behaviour, null);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// Ends the run after this frame.
        public static void Quit() => Player.quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// Drops the scene after this frame and builds the named one anew.
        public static void LoadScene(string sceneName) => Player.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.Events
{
    /// Nothing raises it in this game.
    public class UnityEvent<T0>
    {
    }
}
