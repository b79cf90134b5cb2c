// Stand-in for the Unity engine (UnityEngine) that lets the game's scripts run outside the
// engine. Only the members that src/ and example/ call are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        /// <summary>
        /// The Transform is held apart from the component list, so GetComponent&lt;Transform&gt;()
        /// gives null in this stub, while Unity always returns the object's Transform.
        /// </summary>
        public Transform transform = new Transform();
        public bool active = true;

        public GameObject(string name) { this.name = name; }

        /// <summary>
        /// Only the flag changes in this stub; in Unity an inactive object also deactivates its
        /// children and its scripts stop getting Update calls.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Adds a new component of the type; a UI graphic turns the transform into a RectTransform.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // The name is copied once here; in Unity a component's name always reads and writes
            // its GameObject's name.
            component.name = name;
            components.Add(component);
            if (component is UI.Graphic && !(transform is RectTransform)) transform = new RectTransform();
            return component;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Sprite : Object { }

    public class AnimationState
    {
        public bool enabled;
        public float speed = 1f;
        public float normalizedTime;
    }

    /// <summary>Holds named clips; Play starts one, Stop halts and rewinds it. Frames are not drawn.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

        public void AddClip(string clipName) { clips[clipName] = new AnimationState(); }

        public AnimationState this[string clipName] => clips.TryGetValue(clipName, out var state) ? state : null;

        public void Play(string clipName) { this[clipName].enabled = true; }

        public void Stop(string clipName)
        {
            this[clipName].enabled = false;
            this[clipName].normalizedTime = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The lower bound is included, the upper one excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>A sprite named after the file when Resources/&lt;path&gt;.png lies beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (typeof(T) != typeof(Sprite) || !File.Exists(file)) return null;
            return new Sprite { name = Path.GetFileName(path) } as T;
        }
    }

    /// <summary>Saved values in a key=value file: $PLAYERPREFS, else playerprefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        static string File => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, int> Read() =>
            System.IO.File.Exists(File)
                ? System.IO.File.ReadAllLines(File).Select(line => line.Split('=')).Where(kv => kv.Length == 2)
                    .ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
                : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class Application
    {
        /// <summary>The scene LoadLevel asked for; the engine loads it once the current call returns.</summary>
        public static string pendingLevel;
        public static bool quitRequested;

        public static void LoadLevel(string level) { pendingLevel = level; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        public static void Quit() { quitRequested = true; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Stand-in for the ad service: always ready; a rewarded ad ends as Finished unless a test sets result.</summary>
    public static class Advertisement
    {
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady() => true;

        public static void Show() { Console.WriteLine("ad: interstitial shown"); }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("ad: " + placementId + " shown, " + result);
            options.resultCallback(result);
        }
    }
}
