// Stand-in for the Unity engine's player loop and its static classes (Time, Input, Application,
// Screen, GUI, Random, Mathf): frames of a fixed 0.02 s that the start runs. Not Unity's code.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Host side: the scene, the levels and the frame that the start runs.
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static bool quit;
        internal static Dictionary<GameObject, float> destroyed = new Dictionary<GameObject, float>();
        internal static List<(string name, System.Action build)> levels = new List<(string, System.Action)>();
        internal static int loading = -1;
        static int frames;
        static HashSet<Component> started = new HashSet<Component>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Forgets the last run (levels, input, Quit) and seeds Random again, so that a run repeats.
        public static void Reset()
        {
            levels.Clear();
            quit = false;
            loading = -1;
            Input.keys.Clear();
            Input.axes.Clear();
            Input.click = false;
            Input.rightHeld = false;
            Input.mousePosition = Vector3.zero;
            Random.generator = new System.Random(0);
        }

        // Registers the next level: its index is the number of levels before it.
        public static void AddLevel(string name, System.Action build)
        {
            levels.Add((name, build));
        }

        // Makes an object to be copied: outside the scene, with no frames and no collisions.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        // Loads the level and answers its name.
        public static string Load(int index)
        {
            loading = -1;
            scene.Clear();
            destroyed.Clear();
            started.Clear();
            touching.Clear();
            frames = 0;
            Time.timeSinceLevelLoad = 0;
            levels[index].build();
            return levels[index].name;
        }

        // Runs one frame and answers the name of the level that it loaded at its end, if any.
        public static string Frame()
        {
            List<GameObject> objects = new List<GameObject>(scene);
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (started.Add(c))
                    {
                        Send(c, "Start", null);
                    }
                }
            }
            Send(objects, "Update");
            Physics(objects);
            Send(objects, "LateUpdate");
            Send(objects, "OnGUI");
            foreach (KeyValuePair<GameObject, float> d in new List<KeyValuePair<GameObject, float>>(destroyed))
            {
                if (d.Value <= Time.timeSinceLevelLoad + 0.001f)
                {
                    scene.Remove(d.Key);
                    destroyed.Remove(d.Key);
                }
            }
            frames++;
            Time.timeSinceLevelLoad = frames * Time.deltaTime;
            Input.keys.Clear();
            Input.click = false;
            Input.axes.Remove("Mouse ScrollWheel");
            return loading >= 0 ? Load(loading) : null;
        }

        // Bodies move by their velocity; colliders that first touch, one of them with a Rigidbody,
        // send OnCollisionEnter, with the other object, to the scripts of both.
        static void Physics(List<GameObject> objects)
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject o in objects)
            {
                Rigidbody body = (Rigidbody)o.GetComponent(typeof(Rigidbody));
                if (body != null)
                {
                    o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
                }
                Collider collider = (Collider)o.GetComponent(typeof(Collider));
                if (collider != null)
                {
                    colliders.Add(collider);
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.rigidbody == null && b.rigidbody == null)
                    {
                        continue;
                    }
                    if (!a.Touches(b))
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            }
        }

        static void Send(List<GameObject> objects, string message)
        {
            foreach (GameObject o in objects)
            {
                Send(o, message, null);
            }
        }

        internal static void Send(GameObject o, string message, object argument)
        {
            foreach (Component c in o.components.ToArray())
            {
                Send(c, message, argument);
            }
        }

        // Scripts' messages are found by name, as Unity finds them.
        internal static void Send(Component c, string message, object argument)
        {
            MethodInfo method = c is MonoBehaviour ? c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (method != null)
            {
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new object[] { argument }, null);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 0.02f; } }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Input
    {
        // Host side: set between frames; keys, a click and the scroll wheel last one frame.
        public static HashSet<string> keys = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool click;
        public static bool rightHeld;
        public static Vector3 mousePosition;

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && click;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 ? click : rightHeld;
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            Engine.loading = index;
        }

        public static void LoadLevel(string name)
        {
            Engine.loading = Engine.levels.FindIndex(l => l.name == name);
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    public static class GUI
    {
        // True on the frame the left button goes down in the rect; GUI counts y down from the top.
        public static bool Button(Rect position, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.GetMouseButtonDown(0) && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
        }
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(0);

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            return min + (max - min) * generator.Next(16777217) / 16777216f;
        }

        // max exclusive.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)System.Math.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)System.Math.Floor(f);
        }
    }
}
