// Stand-in for the Unity engine's scripting API (UnityEngine), which can't be had here. It holds only
// the members the game's scripts call, and does their work in memory: a world of GameObjects and
// components, saved values, sounds and time. Engine.cs beside it is the player loop that runs the
// scripts, and the report hook through which every change shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool IsDestroyed { get { return destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDestroyed, bNull = b is null || b.IsDestroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDestroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        // Components on objects active in the hierarchy, disabled ones included.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        /// <summary>
        /// Destroys at once and calls no OnDisable or OnDestroy, unlike Unity, which delays
        /// destruction until after the current Update loop and calls them.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g)
            {
                Engine.Report("destroyed " + g.Path);
                g.DestroyTree();
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).keepOnLoad = true;
        }

        // The copy takes the original's name and tag, at the given place. The prefabs the scripts
        // spawn carry no components, so none are copied.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Report("spawned " + clone.name + " at " + position);
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // The name with its parents' below the scene's root object, as the report lines show it.
        internal string Path
        {
            get
            {
                Transform parent = transform.parent;
                return parent == null || parent.parent == null ? name : parent.gameObject.Path + "/" + name;
            }
        }

        public bool CompareTag(string value) { return tag == value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // Like Unity's serializer, fills each public field of a serializable class type.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) == null && type.IsClass && !type.IsArray && type != typeof(string)
                    && !typeof(Object).IsAssignableFrom(type) && type.IsDefined(typeof(SerializableAttribute), false))
                {
                    field.SetValue(component, Activator.CreateInstance(type));
                }
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                Engine.Activate(behaviour);
            }
            return component;
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            Engine.Report((value ? "shown " : "hidden ") + Path);
            if (activeInHierarchy != was)
            {
                // On deactivation the player loop only drops the object's coroutines and calls no
                // OnDisable, unlike Unity, which calls OnDisable on each of its enabled
                // behaviours.
                Engine.ActiveChanged(this, !was);
            }
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
            Engine.Forget(this);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, unlike Unity, where a name containing a slash is
            // followed as a path through the hierarchy.
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool IsDestroyed { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    // Positions and rotations are world values: a parent does not carry its children along.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Looks only at direct children by whole name, unlike Unity, which also takes a
        /// slash-separated path to a deeper child.
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

        public void LookAt(Vector3 point)
        {
            rotation = Quaternion.LookRotation(point - position);
            Engine.Report(gameObject.Path + " turned to " + point);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                Engine.Report(gameObject.Path + " " + GetType().Name + (value ? " on" : " off"));
                // Turning a behaviour off calls no OnDisable here, unlike Unity, which calls it
                // when the object is active.
                if (value && this is MonoBehaviour behaviour && gameObject.activeInHierarchy)
                {
                    Engine.Activate(behaviour);
                }
            }
        }
    }

    public class Coroutine
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the routine at once up to its first yield; the player loop resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Engine.Report("error: coroutine couldn't be started because " + gameObject.Path + " is inactive");
                return null;
            }
            Engine.Start(this, routine);
            return new Coroutine();
        }

        public void StopCoroutine(IEnumerator routine) { Engine.Stop(routine); }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : zero; } }

        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 v && this == v; }

        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    // A rotation without roll, kept as the direction it turns Vector3.forward to: all that the
    // scripts do with one is pass it on and aim along it.
    public struct Quaternion
    {
        Vector3 facing;

        public static Quaternion identity { get { return new Quaternion { facing = Vector3.forward }; } }

        public static Quaternion LookRotation(Vector3 forward) { return new Quaternion { facing = forward.normalized }; }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 f = rotation.facing == Vector3.zero ? Vector3.forward : rotation.facing;
            Vector3 right = Vector3.Cross(Vector3.up, f).normalized;
            if (right == Vector3.zero)
            {
                right = new Vector3(1, 0, 0);
            }
            return right * point.x + Vector3.Cross(f, right) * point.y + f * point.z;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public class Camera : Behaviour
    {
        // The stand-in's screen: 1920 x 1080 pixels seen through a 60 degree vertical field of view.
        const float Width = 1920, Height = 1080, Focal = Height / 2 / 0.57735f;

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion rotation = transform.rotation;
            Vector3 local = new Vector3((position.x - Width / 2) / Focal, (position.y - Height / 2) / Focal, 1);
            return new Ray(transform.position, rotation * local);
        }
    }

    // A sphere of the given radius around its object.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public static class Physics
    {
        // Hits the nearest active collider whose sphere the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>())
            {
                Vector3 offset = ray.origin - collider.transform.position;
                float b = Vector3.Dot(offset, ray.direction);
                float disc = b * b - Vector3.Dot(offset, offset) + collider.radius * collider.radius;
                if (disc < 0)
                {
                    continue;
                }
                float distance = -b - (float)Math.Sqrt(disc);
                // When the ray starts inside the sphere the far crossing is taken, so the collider
                // is hit from within, unlike Unity, where a raycast does not detect a collider its
                // origin lies inside.
                if (distance < 0)
                {
                    distance = -b + (float)Math.Sqrt(disc);
                }
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, transform = collider.transform };
                }
            }
            return hitInfo.transform != null;
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        // Every trigger set, in order.
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Engine.Report("animator " + gameObject.Path + " trigger " + name);
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
            Engine.Report("animator " + gameObject.Path + " " + name + " = " + value);
        }

        /// <summary>
        /// An unknown parameter gives false silently here, unlike Unity, which also logs a warning
        /// that it does not exist.
        /// </summary>
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        bool isEnabled = true;
        Material[] shared = new Material[0];

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    Engine.Report(gameObject.Path + " renderer " + (value ? "on" : "off"));
                }
            }
        }

        // A copy, as in Unity: a change shows only once the array is assigned back.
        public Material[] materials
        {
            get { return (Material[])shared.Clone(); }
            set
            {
                shared = (Material[])value.Clone();
                Engine.Report(gameObject.Path + " materials " + string.Join(", ", shared.Select(m => m?.name)));
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public void Play() { Engine.Report("play " + gameObject.Path); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, unlike Unity, where it turns false once the clip
            // has finished.
            isPlaying = true;
            Engine.Report("sound play " + gameObject.Path);
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Engine.Report("sound stop " + gameObject.Path);
            }
        }
    }

    public static class AudioListener
    {
        static float level = 1;

        public static float volume
        {
            get { return level; }
            set
            {
                if (level != value)
                {
                    level = value;
                    Engine.Report("volume " + value);
                }
            }
        }
    }

    public static class Time
    {
        static float scale = 1;

        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (scale != value)
                {
                    scale = value;
                    Engine.Report("time scale " + value);
                }
            }
        }

        public static float time { get { return (float)Engine.scaledTime; } }

        public static float unscaledTime { get { return (float)Engine.realTime; } }

        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Report("log: " + message); }

        public static void LogError(object message) { Engine.Report("error: " + message); }
    }

    // Saved values, kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            if (!values.TryGetValue(key, out int old) || old != value)
            {
                values[key] = value;
                Engine.Report("saved " + key + " = " + value);
            }
        }

        /// <summary>
        /// Writes nothing, unlike Unity, which writes the values to disk.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value, unlike Unity, where it comes from the project's player settings.
        /// </summary>
        public static string identifier = "com.studio.actiongame";

        public static void OpenURL(string url) { Engine.Report("open url " + url); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded, as in Unity's integer Range.
        public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is ignored; in Unity it labels the field in the Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
