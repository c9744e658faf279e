// A stand-in for the Unity engine: its player loop, and the plumbing by which the host (example/)
// and the tests build scenes, run frames, press GUI buttons and read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>A frame is this much real time; FixedUpdate runs once per this much scaled time.</summary>
        public const float FrameTime = 0.02f;
        /// <summary>The builder of each scene, by name: it creates the scene's objects and sets their fields.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>The live objects of the loaded scene.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>What the last OnGUI pass drew.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static bool Quit;

        internal static string level, pressed;
        internal static bool building;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static double fixedTime;
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>A coroutine (steps) or a repeating invoke (method), due at scaled time 'at'.</summary>
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
            public float rate;
        }

        /// <summary>Starts the host afresh on a scene and runs its first frame.</summary>
        public static void Start(string scene)
        {
            Time.now = fixedTime = 0;
            Time.timeScale = 1;
            Quit = false;
            level = scene;
            EndFrame();
            Frame();
        }

        /// <summary>Keeps a prefab out of the scene: it neither runs nor is found.</summary>
        public static GameObject Prefab(GameObject go)
        {
            Objects.Remove(go);
            return go;
        }

        /// <summary>The GUI button with this text returns true in the next OnGUI pass.</summary>
        public static void Press(string text) => pressed = text;

        /// <summary>Frames for this many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
        }

        /// <summary>One frame; true when it loaded a level.</summary>
        public static bool Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            while (fixedTime + FrameTime <= Time.now + 1e-6)
            {
                fixedTime += FrameTime;
                Call("FixedUpdate");
                Triggers();
            }
            Call("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner == null) routines.Remove(r);
                else if (r.at > Time.now + 1e-6) continue;
                else if (r.method == null) Step(r);
                else
                {
                    r.at += r.rate;
                    Send(r.owner, r.method);
                }
            }
            Drawn.Clear();
            Call("OnGUI");
            pressed = null;
            return EndFrame();
        }

        internal static bool Pressed(string text)
        {
            Drawn.Add("button \"" + text + "\"");
            if (pressed != text) return false;
            pressed = null;
            return true;
        }

        /// <summary>Runs a coroutine to its next yield.</summary>
        internal static void Step(Routine r)
        {
            if (!r.steps.MoveNext()) routines.Remove(r);
            else r.at = Time.now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Calls the named method, private ones too, when the component has it.</summary>
        internal static void Send(Component c, string name, object value = null)
        {
            if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
                methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        /// <summary>Sends a frame's message to each live behaviour, after its Start when that has not run.</summary>
        static void Call(string message)
        {
            foreach (GameObject go in Objects.ToArray())
                foreach (Component c in go.components.ToArray())
                {
                    if (c is not MonoBehaviour || c == null) continue;
                    if (!c.started)
                    {
                        c.started = true;
                        Send(c, "Start");
                    }
                    if (c != null) Send(c, message);
                }
        }

        /// <summary>OnTriggerEnter2D to both objects when two colliders, circles of radius 0.5, start to overlap.</summary>
        static void Triggers()
        {
            var now = new HashSet<(GameObject, GameObject)>();
            GameObject[] bodies = Objects.Where(o => o.GetComponent<Collider2D>() != null).ToArray();
            for (int i = 0; i < bodies.Length; i++)
                for (int j = i + 1; j < bodies.Length; j++)
                {
                    GameObject a = bodies[i], b = bodies[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (a.Dying || b.Dying || d.x * d.x + d.y * d.y >= 1) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    a.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
                    b.SendMessage("OnTriggerEnter2D", a.GetComponent<Collider2D>());
                }
            touching = now;
        }

        internal static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go) Objects.Remove(go);
        }

        /// <summary>Destroys what is due, then loads the level asked for: Awake runs after its builder.</summary>
        static bool EndFrame()
        {
            foreach (Object o in doomed.ToArray())
                if (o.destroyAt <= Time.now + 1e-6)
                {
                    Kill(o);
                    doomed.Remove(o);
                }
            if (level == null) return false;
            foreach (GameObject go in Objects.ToArray()) Kill(go);
            routines.Clear();
            doomed.Clear();
            building = true;
            Scenes[level]();
            building = false;
            Application.loadedLevelName = level;
            level = null;
            foreach (GameObject go in Objects.ToArray())
                foreach (Component c in go.components.ToArray()) Send(c, "Awake");
            return true;
        }
    }
}
