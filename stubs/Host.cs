// Stand-in for the Unity engine's player loop: the host (example/ or a test) registers scene
// builders and assets, then drives frames. A frame runs pending Start calls, the fixed physics
// steps, Update, Invoke timers, coroutines and GoKit tweens, then the end-of-frame destroys and
// scene load. Callbacks are found by name as Unity does; an exception in one is logged and the
// loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float fixedStep = 0.02f;
        public static float frameStep = 0.02f;
        public static readonly List<Touch> touches = new List<Touch>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();
        internal static int pendingScene = -1;

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<Component> toWake = new List<Component>();
        static readonly List<Component> toStart = new List<Component>();
        static readonly List<(Component owner, float at, Action act)> timers = new List<(Component, float, Action)>();
        static readonly List<(Component owner, IEnumerator routine, float at)> routines = new List<(Component, IEnumerator, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool loading;
        static float physicsTime;

        public static void Scene(int index, Action build) => scenes[index] = build;

        // Marks a tree as an asset (prefab, optionally a Resources entry): outside the scene,
        // no callbacks, kept across loads.
        public static GameObject Asset(GameObject g, string resource = null)
        {
            foreach (var t in g.transform.Tree())
            {
                t.gameObject.asset = true;
                objects.Remove(t.gameObject);
            }
            if (resource != null) Resources.entries[resource] = g;
            return g;
        }

        // Starts the player from nothing: builds the assets, then loads scene 0.
        public static void Launch(Action assets)
        {
            foreach (var g in objects.ToList()) DestroyNow(g);
            objects.Clear(); toWake.Clear(); toStart.Clear(); timers.Clear(); routines.Clear(); tweens.Clear(); destroyNow.Clear();
            Resources.entries.Clear();
            Physics2D.Reset();
            PlayerPrefs.Reload();
            Time.time = 0; Time.timeScale = 1; physicsTime = 0; pendingScene = -1;
            loading = true;
            assets();
            loading = false;
            LoadNow(0);
        }

        public static void Frame()
        {
            // Every frame lasts frameStep times timeScale here, unlike Unity, where deltaTime is
            // the measured frame time. At timeScale 0, game time, timers and tweens stop while
            // frames still run.
            float dt = frameStep * Time.timeScale;
            Time.deltaTime = dt;
            Time.time += dt;
            RunStarts();
            for (physicsTime += dt; physicsTime >= fixedStep; physicsTime -= fixedStep)
                Physics2D.Step(fixedStep);
            RunStarts();
            foreach (var c in Live())
                if (c.started && Alive(c)) Call(c, "Update");
            foreach (var t in timers.Where(t => t.at <= Time.time).ToList())
            {
                timers.Remove(t);
                if (!t.owner.destroyed) Safely(t.act);
            }
            foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                if (!r.owner.destroyed) Advance(r.owner, r.routine);
            }
            foreach (var tween in tweens.ToList())
                if (!tween(dt)) tweens.Remove(tween);
            EndOfFrame();
            if (pendingScene >= 0)
            {
                int i = pendingScene;
                pendingScene = -1;
                LoadNow(i);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameStep); i > 0; i--) Frame();
        }

        // OnApplicationQuit to every behaviour, then PlayerPrefs saved.
        public static void Quit()
        {
            foreach (var c in Live()) Call(c, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // The live components of active scene objects, in creation order.
        public static List<Component> Live() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();

        static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        static void LoadNow(int index)
        {
            var survivors = objects.Where(g => g.transform.Root().gameObject.kept).ToList();
            foreach (var g in objects.Except(survivors).ToList()) DestroyNow(g);
            loading = true;
            Application.loadedLevel = index;
            scenes[index]();
            loading = false;
            foreach (var c in toWake.ToList()) Wake(c);
            toWake.Clear();
            foreach (var c in survivors.SelectMany(g => g.components).ToList()) Call(c, "OnLevelWasLoaded", index);
            EndOfFrame();
        }

        internal static void Created(Component c)
        {
            if (loading) toWake.Add(c);
            else Wake(c);
        }

        static void Wake(Component c)
        {
            if (c.gameObject.asset || !Alive(c)) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            Call(c, "OnEnable");
            if (!c.started) toStart.Add(c);
        }

        internal static void ActiveChanged(Dictionary<Component, bool> was)
        {
            foreach (var (c, before) in was)
            {
                if (c.gameObject.asset || before == c.gameObject.activeInHierarchy) continue;
                if (before) Call(c, "OnDisable");
                else Wake(c);
            }
        }

        static void RunStarts()
        {
            var list = toStart.ToList();
            toStart.Clear();
            foreach (var c in list)
                if (Alive(c) && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
        }

        internal static void Schedule(Component owner, float delay, Action act) => timers.Add((owner, Time.time + delay, act));

        internal static void StartCoroutine(Component owner, IEnumerator routine) => Advance(owner, routine);

        // Runs the coroutine to its next yield; WaitForSeconds resumes it after that much game time.
        static void Advance(Component owner, IEnumerator routine)
        {
            bool more = false;
            Safely(() => more = routine.MoveNext());
            if (more) routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        // Destroy(obj) takes effect at the end of the frame, Destroy(obj, t) after t seconds.
        internal static void Doom(Object obj, float delay)
        {
            if (obj is null || obj.destroyed) return;
            if (delay > 0) Schedule(obj as Component ?? ((GameObject)obj).transform, delay, () => destroyNow.Add(obj));
            else destroyNow.Add(obj);
        }

        static readonly List<Object> destroyNow = new List<Object>();

        internal static void EndOfFrame()
        {
            foreach (var o in destroyNow.ToList()) DestroyNow(o);
            destroyNow.Clear();
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying a Transform removes its whole object and subtree in this stub; Unity
            // refuses to destroy a Transform component.
            if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var root = GameObjectOf(obj).transform;
            root.SetParent(null);
            foreach (var t in root.Tree())
            {
                t.gameObject.destroyed = true;
                foreach (var comp in t.gameObject.components) comp.destroyed = true;
                objects.Remove(t.gameObject);
            }
            timers.RemoveAll(t => t.owner.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        // Calls a callback by name (any access level, base classes too) if the type declares it.
        internal static void Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = key.Item1; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m != null) Safely(() => m.Invoke(c, args));
        }

        // Sends a message to every component of an object (animation events use this).
        internal static void Send(GameObject g, string name)
        {
            foreach (var c in g.components.ToList()) Call(c, name);
        }

        static void Safely(Action act)
        {
            try { act(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        // Object.Instantiate: copies the tree and its components' fields; references into the
        // copied tree point to the copies. Awake and OnEnable then run on the copy.
        internal static Object Copy(Object original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var source = GameObjectOf(original);
            var root = Clone(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = position ?? source.transform.position;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            foreach (var c in root.transform.Tree().SelectMany(t => t.gameObject.components).ToList())
                Created(c);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.parentTransform = parent;
            parent?.children.Add(g.transform);
            foreach (var sc in source.components.Skip(1))
            {
                var c = (Component)Activator.CreateInstance(sc.GetType(), true);
                c.gameObject = g;
                g.components.Add(c);
                map[sc] = c;
            }
            foreach (var child in source.transform.children) Clone(child.gameObject, g.transform, map);
            return g;
        }

        // The game's own components copy their public fields (Unity's serialized ones); the
        // stand-in's components copy all their state.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every public instance field of the game's components, and only those. Unity's
            // copy also takes private [SerializeField] fields and leaves [NonSerialized] and
            // unserializable fields at their defaults. Here, a public field of a type Unity cannot
            // serialize, such as a Dictionary, ends up shared with the original.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Host).Assembly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out var copy) ? copy : o;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) array.SetValue(Remap(a.GetValue(i), map), i);
                    return array;
                case IList l when value.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in l) list.Add(Remap(item, map));
                    return list;
                default:
                    return value;
            }
        }
    }
}
