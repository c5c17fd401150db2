// Stand-in for the Unity engine (UnityEngine): a plain replacement, not the engine, holding only
// the objects, components and services that the game's scripts call, and what the host needs to
// drive them. The frame loop, scenes and PlayerPrefs file are in PlayerLoop.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Removes the object from its scene after that much game time.</summary>
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.doomed.Add((obj, t));

        public static T[] FindObjectsOfType<T>() =>
            PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method of that name, public or private, on each script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Send(methodName, value == null ? null : new[] { value });
        }

        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Send(string name, object[] args = null) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is the object's own value and is not combined with the parent's, so in this
        /// stub a child does not move or turn with its parent, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Transform parent;
        System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

        static System.Numerics.Quaternion Euler(float x, float y, float z) =>
            System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);

        Vector3 Turn(float x, float y, float z)
        {
            var v = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), rotation);
            return new Vector3(v.X, v.Y, v.Z);
        }

        static float Degrees(double radians) => (float)((radians * Mathf.Rad2Deg % 360 + 360) % 360);

        /// <summary>Angles applied about Z, then X, then Y; read back in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = forward, right = Turn(1, 0, 0), up = Turn(0, 1, 0);
                return new Vector3(Degrees(Math.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(right.y, up.y)));
            }
            set => rotation = Euler(value.x, value.y, value.z);
        }

        public Vector3 forward => Turn(0, 0, 1);

        /// <summary>Rotates about the object's own axes.</summary>
        public void Rotate(float x, float y, float z) => rotation *= Euler(x, y, z);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) => position += Turn(x, y, z);

        public void LookAt(Vector3 target)
        {
            var d = target - position;
            eulerAngles = new Vector3((float)-Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Time
    {
        /// <summary>The frame's time times timeScale, set by the player loop.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>Keys pressed for the coming frame; the player loop clears them after it.</summary>
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints a line instead of vibrating the device.
        /// </summary>
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    /// <summary>
    /// Holds only a flag; nothing here simulates physics, unlike Unity.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    /// <summary>
    /// No contacts are ever detected, so no trigger or collision message arises unless a message is
    /// sent by hand.
    /// </summary>
    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only records the state; no sound is produced.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }
}
