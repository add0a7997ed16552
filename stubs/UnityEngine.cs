// Stand-in for the Unity engine, the host that loads the game's scripts; Unity is not rebuilt.
// It holds only the members the scripts call and the frame loop (Engine) that the start drives.
// It draws nothing and plays no sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };

        // Turns z degrees about z, then x about x, then y about y.
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = Math.PI / 360, cx = Math.Cos(x * r), sx = Math.Sin(x * r), cy = Math.Cos(y * r), sy = Math.Sin(y * r), cz = Math.Cos(z * r), sz = Math.Sin(z * r);
            return new Quaternion { x = (float)(sx * cy * cz + cx * sy * sz), y = (float)(cx * sy * cz - sx * cy * sz), z = (float)(cx * cy * sz - sx * sy * cz), w = (float)(cx * cy * cz + sx * sy * sz) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
        public static Color black => new Color(0, 0, 0);
        public static Color yellow => new Color(1, 1, 0);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random draw = new System.Random();

        // Both ends can come up.
        public static float Range(float min, float max) => (float)(min + (max - min) * (draw.Next(int.MaxValue) / (double)(int.MaxValue - 1)));
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 of a second, unlike Unity, where deltaTime is the measured time of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static string held = "";
        /// <summary>
        /// Only one-character names can be true here; Unity also accepts names such as "space" or
        /// "left".
        /// </summary>
        public static bool GetKey(string name) => name.Length == 1 && held.Contains(name[0]);
    }

    public class Object
    {
        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>
        /// Copies only this object's own components, shallowly, with MemberwiseClone; Unity also
        /// clones the child hierarchy and points references inside the copy at the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = original.transform.localScale;
            foreach (Component part in original.components)
                clone.Add((Component)part.Copy());
            return clone;
        }

        // Takes the object out of the scene with the children still attached to it.
        public static void DestroyObject(GameObject obj)
        {
            // Removal happens at once here; Unity's destroy waits until after the current frame's
            // updates.
            Engine.scene.Remove(obj);
            foreach (Transform child in obj.transform.children)
                DestroyObject(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        public string name, tag;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        // A prefab stands outside the scene: it gets no Awake, Start or Update, its clones do.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform.gameObject = this;
            if (!prefab)
                Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            if (Engine.scene.Contains(this))
                Engine.Call(part, "Awake");
            return part;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(part => part.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// A tag that was never defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        // The degrees Quaternion.Euler takes; where x is 90 or -90 the turn about z is taken as 0.
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rotation;
                double d = 180 / Math.PI, sinX = 2 * (q.w * q.x - q.y * q.z);
                if (Math.Abs(sinX) > 0.99999)
                    return new Vector3(90 * Math.Sign(sinX), (float)(Math.Atan2(2 * (q.w * q.y - q.x * q.z), 1 - 2 * (q.y * q.y + q.z * q.z)) * d), 0);
                return new Vector3((float)(Math.Asin(sinX) * d), (float)(Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y)) * d), (float)(Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z)) * d));
            }
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList())
                child.parent = null;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material shared = new Material();
        Renderer owner;

        // The first use by each renderer, clones included, gives it its own copy.
        public Material material
        {
            get
            {
                if (owner != this) { shared = (Material)shared.Copy(); owner = this; }
                return shared;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() => plays++;
    }

    // The host's part: the scene and the frame loop, one frame at a fixed deltaTime.
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour by, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

        // keys: the characters of the keys held in this frame.
        public static void Frame(string keys)
        {
            Input.held = keys;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour part in live.Where(part => !part.started))
            {
                part.started = true;
                Call(part, "Start");
            }
            foreach (MonoBehaviour part in live.Where(part => scene.Contains(part.gameObject)))
                Call(part, "Update");
            foreach (var due in invokes.Where(due => !(due.at > Time.time)).ToList())
            {
                invokes.Remove(due);
                if (scene.Contains(due.by.gameObject))
                    Call(due.by, due.method);
            }
        }

        internal static void Call(Component part, string method) =>
            part.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(part, null);
    }
}
