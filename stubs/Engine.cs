// Stand-in for the Unity engine's player loop and scene manager, driven by the host. Host-facing:
// Start (the scenes in build order, each a builder standing in for its scene file), Frame, Prefab,
// Objects and Run. It sends the scripts' messages in Unity's order, runs coroutines, instantiates
// and destroys objects and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static (string name, Action build)[] scenes;
        internal static int scene, pendingScene = -1;
        static bool building;
        static int frame;
        static readonly List<(GameObject go, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<string> printed = new HashSet<string>();

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
            public bool done;
        }

        // The active objects of the scene, in the order they were made.
        public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy).ToList();

        // Begins a new game: time, input and physics settings start afresh and scene 0 loads.
        public static void Start(params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
            Physics2D.ignored.Clear();
            printed.Clear();
            Load(0);
        }

        // Keeps a built object out of the scene, as a prefab asset is.
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in go.transform.Hierarchy()) objects.Remove(g);
            return go;
        }

        // Runs script code; an exception is printed with its stack, each distinct one once, as
        // Unity's console does with Collapse on.
        public static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            if (printed.Add(e.ToString())) Console.WriteLine(e);
        }

        // One frame: Start where due, Update, animators, coroutines, then FixedUpdate and a physics
        // step, and at its end the destroys and scene load that it asked for.
        public static void Frame()
        {
            float dt = Time.fixedDeltaTime * Time.timeScale;
            Time.deltaTime = dt;
            Time.time += dt;
            frame++;
            Input.Next();
            var behaviours = objects.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            var scripts = behaviours.OfType<MonoBehaviour>().ToList();
            foreach (var b in scripts.Where(b => !b.started && Live(b))) { b.started = true; Send(b, "Start"); }
            foreach (var b in scripts.Where(Live)) Send(b, "Update");
            foreach (var a in behaviours.OfType<Animator>().Where(Live)) a.Tick(dt);
            foreach (var r in routines.ToList().Where(r => !r.done && r.frame < frame && Time.time >= r.until))
                if (r.owner.destroyed) r.done = true; else Step(r);
            routines.RemoveAll(r => r.done);
            if (dt > 0)
            {
                foreach (var b in scripts.Where(Live)) Send(b, "FixedUpdate");
                Physics2D.Step(dt);
            }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                Kill(d.go);
            }
            if (pendingScene >= 0) Load(pendingScene);
        }

        static bool Live(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && (b is not MonoBehaviour m || m.awoken);

        static void Load(int index)
        {
            foreach (var g in objects.ToList()) Kill(g);
            routines.Clear();
            doomed.Clear();
            Physics2D.contacts.Clear();
            scene = index;
            pendingScene = -1;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            Console.WriteLine("Scene loaded: " + scenes[index].name);
            foreach (var g in objects.ToList()) Wake(g);
        }

        // Awake for the scripts of an active object and its children, once each; after the build
        // for a scene's objects, at once for objects made or shown during play.
        internal static void Wake(GameObject go)
        {
            if (building) return;
            foreach (var g in go.transform.Hierarchy().Where(g => g.activeInHierarchy))
                foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        // Calls a message on a script, public or private, looked up on its class and its bases.
        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            var type = b.GetType();
            if (!messages.TryGetValue((type, message), out var m))
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) m = t.GetMethod(message, all);
                messages[(type, message)] = m;
            }
            if (m != null)
                Run(() => m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null));
        }

        internal static void Send(GameObject go, string message, object arg = null)
        {
            if (!go.destroyed)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var r in routines.Where(r => r.owner == owner)) r.done = true;
        }

        static void Step(Routine r)
        {
            try { r.done = !r.steps.MoveNext(); }
            catch (Exception e) { r.done = true; Report(e); }
            r.frame = frame;
            r.until = !r.done && r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Destroy(GameObject go, float t) => doomed.Add((go, Time.time + t));

        static void Kill(GameObject go)
        {
            foreach (var g in go.transform.Hierarchy())
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            go.transform.SetParent(null);
        }

        // Copies an object with its children: the fields that Unity serializes (public or
        // [SerializeField]) are copied and references into the original point into the copy.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                foreach (var f in Serialized(c.GetType()))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name, g.transform.GetType()) { tag = g.tag, layer = g.layer, active = g.active };
            map[g] = n;
            n.transform.SetParent(parent);
            foreach (var c in g.components)
            {
                var k = c is Transform ? n.transform : n.AddComponent(c.GetType());
                foreach (var f in Serialized(c.GetType())) f.SetValue(k, f.GetValue(c));
                map[c] = k;
            }
            foreach (var child in g.transform.children) Copy(child.gameObject, n.transform, map);
            return n;
        }

        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (var t = type; t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        yield return f;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    // A load replaces the scene's objects at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) =>
            Engine.pendingScene = Array.FindIndex(Engine.scenes, s => s.name == sceneName);

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.scenes[Engine.scene].name };
    }
}
