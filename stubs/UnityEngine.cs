// A plain stand-in for the Unity engine, which cannot run here: only the members that the game's
// scripts call, each doing for its caller what the engine does, and the host's calls (Engine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed = false;

        static bool Gone(Object o) { return o is null || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Gone(a) && Gone(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object o) { DestroyImmediate(o); }

        public static void DestroyImmediate(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                g.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        // The stand-in never unloads a scene, so every object already lives across scenes.
        public static void DontDestroyOnLoad(Object o) { }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.all.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }
    public class ScriptableObject : Object { }
    public class Transform : Component { public Vector3 position; }
    public class RectTransform : Transform { }
    public class AudioClip : Object { }
    public class AudioListener : Component { }
    public class AsyncOperation { public float progress = 1.0f; }
    public enum KeyCode { Escape }

    public struct Vector3 { public float x, y, z; }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { name = name, gameObject = this };
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, ignoreListenerPause, ignoreListenerVolume;
        public float volume = 1.0f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Each *.asset file becomes a new T whose public fields are set from its "field: value" lines.
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            List<T> assets = new List<T>();
            foreach (string file in Directory.GetFiles(Path.Combine(root, path), "*.asset").OrderBy(f => f, StringComparer.Ordinal))
            {
                T asset = new T { name = Path.GetFileNameWithoutExtension(file) };
                foreach (string[] pair in File.ReadLines(file).Select(l => l.Split(':', 2)).Where(p => p.Length == 2))
                {
                    FieldInfo field = typeof(T).GetField(pair[0].Trim());
                    field?.SetValue(asset, Convert.ChangeType(pair[1].Trim(), field.FieldType));
                }
                assets.Add(asset);
            }
            return assets.ToArray();
        }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    }

    public static class Application
    {
        // Set when the game asks to quit; the host ends on it.
        public static bool quitRequested = false;
        public static void Quit() { quitRequested = true; }
    }

    // The host's part: it presses keys and runs frames.
    public static class Engine
    {
        public static void Press(KeyCode key) { Input.pressed.Add(key); }

        // Runs Update of each behaviour on an active object, then clears the pressed keys.
        public static void Frame()
        {
            foreach (GameObject g in GameObject.all.ToList().Where(g => g.activeSelf))
            {
                g.components.OfType<MonoBehaviour>().ToList().ForEach(c => Call(c, "Update"));
            }
            Input.pressed.Clear();
        }

        internal static void Call(object target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // There are no scenes here: a load records the scene's name and is complete at once.
    public static class SceneManager
    {
        public static string loadedScene = null;

        public static AsyncOperation LoadSceneAsync(string name)
        {
            loadedScene = name;
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component { public float minValue, maxValue, value; }
    public class Text : Component { public string text; }
}

// Named by the scripts, which call nothing in them: Unity Ads (an ad service) and MiniJSON.
namespace UnityEngine.Advertisements { }
namespace MiniJSON { }
