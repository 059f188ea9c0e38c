// Stand-in for the engine's own loop, which the player (example/) drives: the objects of the loaded
// scene, the frame order, scene loading, input and clicks, and the console the engine prints to.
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
        public const float frameStep = 1f / 30;
        public static TextWriter output = Console.Out;
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static bool quit;
        // A scene was loaded at the end of the last frame.
        public static bool loaded;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static string pendingLoad;
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static void Reset(Dictionary<string, Action> sceneTable, TextWriter writer, string prefsFile)
        {
            objects.Clear();
            kept.Clear();
            destroyed.Clear();
            coroutines.Clear();
            pendingLoad = null;
            quit = false;
            scenes = sceneTable;
            output = writer;
            Time.timeScale = 1;
            AudioListener.level = 1;
            Input.keysDown.Clear();
            Input.axes.Clear();
            GUI.press = null;
            GUI.drawn = new List<GUI.Item>();
            PlayerPrefs.Open(prefsFile);
        }

        public static void Print(string line)
        {
            output.WriteLine(line);
        }

        public static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.activeSelf).ToList();
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        // Calls the named method (any visibility, 0 or 1 argument) if the script has it, printing
        // what it throws; an IEnumerator it returns runs as a coroutine.
        internal static bool Call(MonoBehaviour script, string method, object argument)
        {
            string key = script.GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = script.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null)
                return false;
            try
            {
                object result = m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine && Resume(script, routine, method))
                    coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(script, routine));
            }
            catch (TargetInvocationException e)
            {
                Error(script, method, e.InnerException);
            }
            return true;
        }

        static bool Resume(MonoBehaviour script, IEnumerator routine, string method)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Error(script, method, e);
                return false;
            }
        }

        static void Error(MonoBehaviour script, string method, Exception e)
        {
            Print("error " + script.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);
        }

        public static void Frame()
        {
            loaded = false;
            // Every frame is exactly 1/30 s times timeScale of game time, unlike Unity, where
            // deltaTime follows the real time the frame took.
            Time.deltaTime = frameStep * Time.timeScale;
            var running = coroutines.ToList();
            foreach (MonoBehaviour script in Scripts())
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            CallStarted("Update");
            // Every live coroutine resumes once per frame after Update, whatever it yielded. In
            // Unity, by contrast, a yielded WaitForSeconds holds the coroutine until that time has
            // passed.
            foreach (var routine in running)
                if (!objects.Contains(routine.Key.gameObject) || !Resume(routine.Key, routine.Value, "Start"))
                    coroutines.Remove(routine);
            CallStarted("LateUpdate");
            GUI.drawing = new List<GUI.Item>();
            GUI.used = false;
            CallStarted("OnGUI");
            GUI.drawn = GUI.drawing;
            if (GUI.press != null && !GUI.press.held)
                GUI.press = null;
            Input.keysDown.Clear();
            foreach (Object o in destroyed.ToList())
                Remove(o);
            destroyed.Clear();
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                Load(name);
            }
        }

        // Calls the method on every script of the active objects that has had its Start.
        static void CallStarted(string method)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started)
                    Call(script, method, null);
        }

        static void Remove(Object o)
        {
            // Destroying a component here calls no OnDestroy on it, unlike Unity, which calls
            // OnDestroy on a destroyed script.
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)o;
            if (!objects.Remove(g))
                return;
            kept.Remove(g);
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().Where(b => b.started).ToList())
                Call(script, "OnDestroy", null);
        }

        // Destroys every object not kept across loads, then builds the named scene.
        public static void Load(string name)
        {
            foreach (GameObject g in objects.Where(o => !kept.Contains(o)).ToList())
                Remove(g);
            scene = name;
            loaded = true;
            Print("load " + name);
            scenes[name]();
        }

        // What physics would report when b's collider touches a's.
        public static void Touch(GameObject a, GameObject b)
        {
            foreach (var pair in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour script in pair.Item1.components.OfType<MonoBehaviour>().ToList())
                    if (a.collider.isTrigger)
                        Call(script, "OnTriggerEnter", pair.Item2.collider);
                    else
                        Call(script, "OnCollisionEnter", new Collision { collider = pair.Item2.collider });
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        // A click lasts one frame; a held press lasts until Release.
        public static void Press(Rect rect, bool held)
        {
            GUI.press = new GUI.Press { x = rect.x + rect.width / 2, y = rect.y + rect.height / 2, held = held };
        }

        public static void Release()
        {
            GUI.press = null;
        }
    }
}
