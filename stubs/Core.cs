// Stand-in for the Unity engine's object model: Object (with Unity's destroyed-equals-null rule),
// GameObject, Component, Transform, MonoBehaviour (Invoke, coroutines), Resources and scenes.
// The frame loop that runs the callbacks is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;

        public virtual string name { get => ownName; set => ownName = value; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => (T)Host.Copy(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Copy(original, position);
        public static void Destroy(Object obj, float t = 0) => Host.Doom(obj, t);
        public static void DontDestroyOnLoad(Object obj) => Host.GameObjectOf(obj).transform.Root().gameObject.kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, kept;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Created(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var was = transform.Tree().SelectMany(t => t.gameObject.components).ToDictionary(c => c, c => c.gameObject.activeInHierarchy);
            activeSelf = value;
            Host.ActiveChanged(was);
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // World position is the parent's position plus the local one (no rotation or scale).
        public Vector3 position
        {
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        // Keeps the world position, as Unity does.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = world;
        }

        public Transform FindChild(string n) => children.FirstOrDefault(c => c.name == n);

        internal Transform Root() => parentTransform is null ? this : parentTransform.Root();
        internal IEnumerable<Transform> Tree() => children.ToList().SelectMany(c => c.Tree()).Prepend(this);
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// A method name the behaviour does not have is skipped silently here, where Unity logs an
        /// error.
        /// </summary>
        public void Invoke(string methodName, float time) => Host.Schedule(this, time, () => Host.Call(this, methodName));
        /// <summary>
        /// Returns nothing here, while Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> entries = new Dictionary<string, Object>();

        // The same asset every time, so writes into it stay.
        public static Object Load(string path) => entries.TryGetValue(path, out var o) ? o : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Applied at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
    }
}
