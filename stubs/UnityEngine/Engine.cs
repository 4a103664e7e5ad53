// A stand-in for the Unity engine: its host side, which runs the frames of a scene and prints what
// a player would see or hear. The start and the tests drive it; the scripts in src/ never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        static int frames;
        public static string scene = "";
        public static readonly List<GameObject> objects = new();
        public static readonly Dictionary<string, Action> scenes = new();
        public static readonly List<string> log = new();
        internal static string pending;
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
        static HashSet<(Collider, Collider)> touching = new();

        public static double time => frames * Step;

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        // Opens a scene by name, as the engine does at the end of the frame that asked for it.
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Print("scene " + name + " is not among these files");
                return;
            }
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = name;
            Print("scene " + name);
            build();
        }

        public static void Run(double seconds)
        {
            for (var count = Math.Round(seconds / Step); count > 0; count--) Frame();
        }

        // Presses and releases the mouse at a screen point for one frame.
        public static void Click(Vector3 point)
        {
            Input.mousePosition = point;
            Input.mouseDown = true;
            Frame();
            Input.mouseDown = false;
        }

        public static void Frame()
        {
            frames++;
            foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Started()) Send(behaviour, "FixedUpdate");
            foreach (var body in Live<Rigidbody>()) body.Move();
            foreach (var behaviour in Started()) Send(behaviour, "Update");
            foreach (var due in routines.Where(r => r.due <= time + 1e-4).ToList())
            {
                routines.Remove(due);
                if (objects.Contains(due.owner.gameObject)) Resume(due.owner, due.routine);
            }
            Triggers();
            GUI.drawn.Clear();
            foreach (var behaviour in Started()) Send(behaviour, "OnGUI");
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Load(name);
            }
        }

        // The components of a type on the objects shown now; one hidden or destroyed on the way is passed over.
        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.ToList().SelectMany(o => o.components.OfType<T>().ToList())
                .Where(c => objects.Contains(c.gameObject) && c.gameObject.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Started() => Live<MonoBehaviour>().Where(b => b.started);

        // Calls a public method by name, if the script has one, as the engine sends its messages.
        internal static void Send(MonoBehaviour behaviour, string name, params object[] args) =>
            behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // OnTriggerEnter goes to the scripts of both objects when a box starts to overlap a trigger's.
        static void Triggers()
        {
            var colliders = Live<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b != a && (a.isTrigger || b.isTrigger) && a.Overlaps(b)))
                {
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                        a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                }
            touching = now;
        }
    }
}
