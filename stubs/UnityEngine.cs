// Stand-in for the Unity engine, which no registry serves: only the members that src/ calls,
// plus Host, with which the host's part runs frames and empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only components are removed, at once, with their OnDestroy run inside the call; Unity
        /// also destroys whole GameObjects and holds the removal until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c && c.gameObject.components.Remove(c))
            {
                c.destroyed = true;
                c.GetType().GetMethod("OnDestroy", Host.Any)?.Invoke(c, null);
            }
        }
    }

    public class Component : Object
    {
        internal bool destroyed;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour m)
                Host.starting.Add(m);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the method, private too, on each script still on the object, as Unity sends OnMouseDown and the like.
        public void SendMessage(string method)
        {
            foreach (var m in GetComponents<MonoBehaviour>())
                if (!m.destroyed)
                    m.GetType().GetMethod(method, Host.Any)?.Invoke(m, null);
        }
    }

    /// <summary>
    /// Here a world position is just the parent's position plus an offset, leaving out the parent's
    /// rotation and scale, which Unity applies.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        private Vector3 local;
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// Kept as set, so turns add up past 360 and below 0, whereas Unity reads back an angle
        /// from 0 to 360.
        /// </summary>
        public Vector3 eulerAngles { get; set; }

        // A child keeps its place relative to its parent, so it moves with it.
        public Vector3 position
        {
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal Coroutine waiter;
        internal bool waiting, done;

        internal void Step()
        {
            if (owner.destroyed || !routine.MoveNext())
            {
                done = true;
                if (waiter != null)
                {
                    waiter.waiting = false;
                    waiter.Step();
                }
            }
            else if (routine.Current is Coroutine child && !child.done)
            {
                child.waiter = this;
                waiting = true;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = this };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    /// <summary>
    /// A plain settable field that Host.Frame writes, where Unity's deltaTime is a read-only
    /// property.
    /// </summary>
    public static class Time { public static float deltaTime; }
    public static class Input { public static Vector3 mousePosition; }
    public static class Cursor { public static bool visible = true; }

    // A plain camera: one screen unit is one world unit.
    public class Camera
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Renderer : Component { public int sortingOrder; }
    public class BoxCollider : Component { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        public float volume = 1f;
        public void Play() => isPlaying = true;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponentAttribute : Attribute
    {
        /// <summary>
        /// The type is ignored, so no required component is added, unlike Unity, which adds it
        /// along with the script.
        /// </summary>
        public RequireComponentAttribute(Type type) { }
    }

    // The host's part: runs frames and empties the scene.
    public static class Host
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // Starts the scripts added since the last frame, then steps every coroutine (tweens included) that was running before.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            var running = coroutines.ToList();
            var added = starting.ToList();
            starting.Clear();
            foreach (var m in added)
                if (!m.destroyed && m.GetType().GetMethod("Start", Any)?.Invoke(m, null) is IEnumerator routine)
                    m.StartCoroutine(routine);
            foreach (var c in running)
                if (!c.done && !c.waiting)
                    c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        public static void Clear()
        {
            objects.Clear();
            starting.Clear();
            coroutines.Clear();
            Cursor.visible = true;
        }
    }
}
