// Stand-in for the Unity engine, which is not rebuilt: only what the scripts call, and behind it
// the engine's part that runs them (Awake, Start, Update and coroutines on frames a host runs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(string methodName)
        {
            var coroutine = new Coroutine { owner = this, name = methodName, routine = (IEnumerator)Call(methodName) };
            Engine.routines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(c => c.owner == this && c.name == methodName);
        }

        internal object Call(string method)
        {
            return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
        internal float until;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Unity removes the child from its old parent. This stub only appends it to the new
        /// parent's list.
        /// </summary>
        public void SetParent(Transform parent) { parent.children.Add(this); }
        public Transform GetChild(int index) => children[index];
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the object's name instead of playing a clip.
        /// </summary>
        public void Play() { Console.WriteLine("sound: " + gameObject.name); }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new Color(0, 1, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    // The engine's loop: the host runs its frames and clears it when it opens another scene.
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();

        public static void Frame(float deltaTime)
        {
            foreach (var b in behaviours.ToArray().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in behaviours.ToArray().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                b.Call("Start");
            }
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            // Update runs even when the object's activeSelf is false, unlike Unity, which skips
            // scripts on inactive objects.
            foreach (var b in behaviours.ToArray().Where(b => b.started && b.enabled))
                b.Call("Update");
            foreach (var c in routines.ToArray().Where(c => c.until <= Time.time))
                if (routines.Contains(c))
                    Step(c);
        }

        internal static void Step(Coroutine c)
        {
            if (c.routine.MoveNext())
                c.until = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            else
                routines.Remove(c);
        }

        public static void Clear()
        {
            behaviours.Clear();
            routines.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Has no onClick, unlike Unity's Button. The host calls handlers by name instead.
    /// </summary>
    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for; the host opens it after the frame.
        public static string requested;
        public static void LoadScene(string sceneName) { requested = sceneName; }
    }
}
