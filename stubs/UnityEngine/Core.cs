// Stand-in for Unity's small engine services: Time, Input (set by the host each frame), Debug,
// Application, Resources (assets registered by the host), Camera, attributes and AudioSource.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Returns what the host set for this frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly List<Touch> touches = new List<Touch>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int i) => touches[i];
        public static bool GetMouseButton(int b) => held[b];
        public static bool GetMouseButtonDown(int b) => down[b];
        public static bool GetMouseButtonUp(int b) => up[b];
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

        // ---- host side ----
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetButton(int b, bool pressed)
        {
            if (pressed && !held[b]) down[b] = true;
            if (!pressed && held[b]) up[b] = true;
            held[b] = pressed;
        }
        /// <summary>A touch and a left click that end at p on this frame.</summary>
        public static void Tap(Vector2 p)
        {
            mousePosition = p;
            down[0] = true; up[0] = true;
            touches.Add(new Touch { position = p, phase = TouchPhase.Ended });
        }
        /// <summary>Called by the host after each frame: one-frame events end.</summary>
        public static void EndFrame()
        {
            Array.Clear(down, 0, 3); Array.Clear(up, 0, 3);
            touches.Clear();
        }
        public static void Clear()
        {
            EndFrame(); Array.Clear(held, 0, 3); axes.Clear(); mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AutoBattler");
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Non-static, as in Unity (scripts declare fields of this type). Reads the assets the host registered.</summary>
    public class Resources
    {
        static readonly SortedDictionary<string, Object> assets = new SortedDictionary<string, Object>(StringComparer.Ordinal);

        public static void Register(string path, Object asset)
        {
            if (string.IsNullOrEmpty(asset.name)) asset.name = path.Substring(path.LastIndexOf('/') + 1);
            assets[path] = asset;
        }
        internal static void Clear() => assets.Clear();

        public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        /// <summary>The folder and below, in path order.</summary>
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            string prefix = folder.TrimEnd('/') + "/";
            return assets.Where(p => p.Key.StartsWith(prefix, StringComparison.Ordinal)).Select(p => p.Value).OfType<T>().ToArray();
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active Camera tagged MainCamera.</summary>
        public static Camera main => Engine.SceneObjects()
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>Starts at the camera moved p.x along its right and p.y along its up (one screen unit is
        /// one world unit) and points along its forward.</summary>
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(transform.position + transform.right * p.x + transform.up * p.y, transform.forward);
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name) => new AudioClip { name = name };
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played, in order (there is no sound device).</summary>
        public List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip c) => played.Add(c);
    }

    public class Sprite : Object
    {
        public static Sprite Create(string name) => new Sprite { name = name };
    }

    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
