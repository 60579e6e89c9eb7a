// Plain stand-in for the Unity engine: only the members that src/ and the example call. It has no
// frame loop, renderer or physics; the host (example/Program.cs) builds the scene, feeds Input and
// sends the engine's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null)
                    method.Invoke(component, null);
            }
        }

        /// <summary>
        /// Host side: empties the scene before the next one is built.
        /// </summary>
        public static void ClearScene()
        {
            scene.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its end at once: there is no clock, so WaitForSeconds does not wait.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
            return new Coroutine();
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
        }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public void Play(string animation)
        {
            lastPlayed = animation;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector2 position)
        {
            return position.x >= pixelInset.x && position.x < pixelInset.x + pixelInset.width
                && position.y >= pixelInset.y && position.y < pixelInset.y + pixelInset.height;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Kept in memory for the run. GetInt reads 0 for a key never saved.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }

        /// <summary>
        /// Host side: every saved key and value, in key order.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, int>> saved { get { return ints; } }
    }

    public enum TouchPhase
    {
        Began,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Fed by the host for each frame: the touches on the screen and the keys pressed down.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    /// <summary>
    /// Remembers the scene loaded, the URL opened and the quit; nothing is opened and nothing exits.
    /// </summary>
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName;
        public static string openedURL;
        public static bool quitRequested;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// From min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
