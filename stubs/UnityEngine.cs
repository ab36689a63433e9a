// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members the scripts in
// src/ call, with plain objects, components and state. Nothing is rendered, simulated or loaded from
// assets; Stubs.Engine runs the frames that Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Stubs;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// Only the flag changes and no OnEnable or OnDisable is sent, unlike Unity's SetActive.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        // Calls the named method, private ones too, on every component that has it.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    Engine.Call(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from FindWithTag, unlike
        /// Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        // Self first, then the active children depth first.
        public T[] GetComponentsInChildren<T>() where T : class
        {
            return transform.SelfAndChildren().Where(t => t.gameObject.activeInHierarchy).Select(t => t.GetComponent<T>()).Where(c => c != null).ToArray();
        }

        public override string ToString() { return GetType().Name; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public override string ToString() { return base.ToString() + (enabled ? "" : " (off)"); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.Schedule(time, -1, () => Engine.Call(this, methodName), this, methodName); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(time, repeatRate, () => Engine.Call(this, methodName), this, methodName); }
        public void CancelInvoke(string methodName) { Engine.Cancel(this, methodName); }
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        /// <summary>
        /// Only forward changes and there is no rotation, unlike Unity's LookAt, which rotates the
        /// whole transform.
        /// </summary>
        public void LookAt(Vector3 worldPosition) { forward = (worldPosition - position).normalized; }

        internal IEnumerable<Transform> SelfAndChildren() { return new[] { this }.Concat(children.SelectMany(c => c.SelfAndChildren())); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? new Vector3(x / m, y / m, z / m) : new Vector3(); } }
        public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return FormattableString.Invariant($"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})"); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

        // A random hue, saturation and value (brightness) within the bounds, turned into RGB.
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax)
        {
            float h = Range(hueMin, hueMax) * 6f % 6f, s = Range(saturationMin, saturationMax), v = Range(valueMin, valueMax);
            float c = v * s, x = c * (1 - Math.Abs(h % 2 - 1)), m = v - c;
            switch ((int)h)
            {
                case 0: return new Color(c + m, x + m, m, 1);
                case 1: return new Color(x + m, c + m, m, 1);
                case 2: return new Color(m, c + m, x + m, 1);
                case 3: return new Color(m, x + m, c + m, 1);
                case 4: return new Color(x + m, m, c + m, 1);
                default: return new Color(c + m, m, x + m, 1);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
        /// <summary>
        /// Values live only in memory for the run and are never written to disk, unlike Unity's
        /// PlayerPrefs, and only ints are kept.
        /// </summary>
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.sceneIndex; } }
        // The load happens when the frame ends; the last call in a frame wins.
        public static void LoadLevel(int index) { Engine.pending = index; }
        public static void LoadLevel(string name) { Engine.pending = Engine.IndexOf(name); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only a flag is set and no sound plays.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public override string ToString() { return base.ToString() + (isPlaying ? " playing" : " stopped"); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { object value; return parameters.TryGetValue(name, out value) && (bool)value; }
        public override string ToString() { return base.ToString() + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}"; }
    }

    public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public override string ToString() { return "Rigidbody " + constraints; }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Sprite : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { Engine.lines.Add(from + " -> " + to); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static float GetAxis(string axisName) { float value; return values.TryGetValue(axisName, out value) ? value : 0; }
        /// <summary>
        /// Any nonzero value set for the name counts as held, and a name never set reads 0 and
        /// false, where Unity throws for an axis or button not set up in its input manager.
        /// </summary>
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }
    }
}
