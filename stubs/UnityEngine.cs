// Stand-in for the Unity engine (UnityEngine): a plain engine with only the members that the game's
// scripts and the example call. Objects live in the loaded scene (SceneManager.objects); scripts get
// Start, Update, Invoke and messages by method name, as Unity does; sound and pages are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object from the scene at once; Unity defers the actual destruction until
        /// after the current frame's Update loop.
        /// </summary>
        public static void Destroy(GameObject obj) => SceneManager.objects.Remove(obj);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script) script.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value)
        {
            // A script without the method is passed over silently here, while Unity's SendMessage
            // with its default options logs an error when no script receives the message.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal static readonly List<(MonoBehaviour script, string method, float due, float rate)> invokes =
            new List<(MonoBehaviour, string, float, float)>();

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add((this, methodName, Time.time + time, repeatRate));

        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, args);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>Moves along the object's own heading (local space).</summary>
        public void Translate(Vector3 translation)
        {
            double angle = rotation.eulerAngles.z * Math.PI / 180;
            position.x += (float)(translation.x * Math.Cos(angle) - translation.y * Math.Sin(angle));
            position.y += (float)(translation.x * Math.Sin(angle) + translation.y * Math.Cos(angle));
            position.z += translation.z;
        }

        /// <summary>Turns the heading about z; a 2D game turns about no other axis.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation.eulerAngles.z = ((rotation.eulerAngles.z + zAngle) % 360 + 360) % 360;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    /// <summary>A rotation, kept as Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            if (!AudioListener.pause) Console.WriteLine("[sound] " + gameObject.name);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at a sixtieth of a second times the time scale; Unity instead measures each
        /// frame's real duration.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        /// <summary>Scaled seconds since the example started.</summary>
        internal static float time;
    }

    /// <summary>Saved values, kept between runs in a plain text file in the working directory.</summary>
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out var value) && value is float f ? f : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;

        public static void Load()
        {
            prefs.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file).Select(l => l.Split('\t')))
                prefs[line[0]] = line[1] == "int" ? int.Parse(line[2]) : float.Parse(line[2], CultureInfo.InvariantCulture);
        }

        public static void Save() => File.WriteAllLines(file, prefs.Select(p =>
            $"{p.Key}\t{(p.Value is int ? "int" : "float")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
    }

    public static class Application
    {
        public static string loadedLevelName => SceneManager.name;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Max(float a, float b) => Math.Max(a, b);
    }
}
