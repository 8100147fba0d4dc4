// Stand-in for the Unity engine, which is not rebuilt: time, input, screen, camera, log, files,
// JSON, scenes, audio, sprites, UI and pointer events as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Clear()
        {
            time = deltaTime = 0f;
            timeScale = 1f;
            frameCount = 0;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static readonly bool[] buttons = new bool[3];
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => buttons[button];

        internal static void Set(KeyCode key, bool value)
        {
            if (value && held.Add(key)) down.Add(key);
            if (!value) held.Remove(key);
        }

        internal static void SetButton(int button, bool value) => buttons[button] = value;
        internal static void EndFrame() => down.Clear();

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
            Array.Clear(buttons, 0, buttons.Length);
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes, unlike Unity, which reports the current window or display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in UnityHost.SceneObjects())
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        /// <summary>
        /// Every camera is treated as orthographic and unrotated, with its height set by
        /// orthographicSize. Unity uses the camera's full projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) => Send(message, "", LogType.Log);
        public static void LogException(Exception e) => Send(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static void Send(object message, string stack, LogType type)
        {
            if (Environment.GetEnvironmentVariable("UNITY_LOG") == "1") Console.Error.WriteLine(type + ": " + message + " " + stack);
            Application.logMessageReceived?.Invoke(message?.ToString() ?? "Null", stack ?? "", type);
        }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static LogCallback logMessageReceived;

        /// <summary>Read from the setting UNITY_PERSISTENT_DATA_PATH, else a folder of the user's.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-standin");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => obj == null ? "" : LitJson.JsonMapper.ToJson(obj);
        public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : LitJson.JsonMapper.ToObject<T>(json);
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float stopAt = float.MinValue;
        public AudioClip clip { get; set; }
        public bool isPlaying => enabled && clip != null && Time.time < stopAt;
        /// <summary>
        /// No sound plays: only the end time is kept and read against Time.time, so isPlaying
        /// follows timeScale. In Unity, audio keeps playing at its own rate when timeScale changes.
        /// </summary>
        public void Play() { if (enabled) stopAt = Time.time + (clip != null ? clip.length : 0f); }
        public void Stop() => stopAt = float.MinValue;
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// The scene gets an empty name here. Unity takes the name from the build settings.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => UnityHost.LoadScene(new Scene { name = "", buildIndex = sceneBuildIndex });
        public static void LoadScene(string sceneName) => UnityHost.LoadScene(new Scene { name = sceneName, buildIndex = -1 });
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic { }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; } = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    // Named by JC_Control's using directive only.
    public class GameCenterPlatform { }
}
