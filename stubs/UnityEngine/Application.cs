// Stand-in for UnityEngine's Application, SceneManager, Time, Input, Resources, Screen,
// QualitySettings, Debug/ILogger and the attributes scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                // Unity gives a fixed folder per platform; here the path comes from the
                // PERSISTENT_DATA_PATH environment variable, else a UnityPersistentData folder
                // under the system temp folder, and it is created on every read.
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string loadedLevelName { get { return Engine.sceneName; } }

        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }

        /// <summary>
        /// Only logs the URL; Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        /// <summary>
        /// Only sets a flag for the host to read; Unity closes the player.
        /// </summary>
        public static void Quit() { Engine.quitRequested = true; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.05f;
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> up = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            up = down;
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }

        internal static void ResetState()
        {
            pressed = new HashSet<KeyCode>();
            down = new HashSet<KeyCode>();
            up = new HashSet<KeyCode>();
        }

        /// <summary>
        /// GetKey reads the same as GetKeyDown, true only in the one frame after Engine.PressKey,
        /// and GetKeyUp is true in the frame after that; Unity's GetKey stays true in every frame
        /// the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool anyKey { get { return down.Count > 0; } }

        public static string inputString
        {
            get
            {
                string s = "";
                foreach (KeyCode k in down)
                {
                    if (k >= KeyCode.A && k <= KeyCode.Z) s += (char)('a' + (k - KeyCode.A));
                    else if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) s += (char)('0' + (k - KeyCode.Alpha0));
                    else if (k == KeyCode.Space) s += " ";
                    else if (k == KeyCode.Return || k == KeyCode.KeypadEnter) s += "\n";
                    else if (k == KeyCode.Backspace) s += "\b";
                }
                return s;
            }
        }

        /// <summary>
        /// The mouse always reads as at the origin with no button going down or up, unlike Unity.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }

        public static bool GetMouseButtonDown(int button) { return false; }

        public static bool GetMouseButtonUp(int button) { return false; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.LoadResource(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance) { return Engine.LoadResource(path, systemTypeInstance); }

        public static T Load<T>(string path) where T : Object { return (T)Engine.LoadResource(path, typeof(T)); }
    }

    public struct Resolution
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;

        /// <summary>
        /// Always these three sizes, unlike Unity, which lists the display's modes.
        /// </summary>
        public static Resolution[] resolutions
        {
            get
            {
                return new[]
                {
                    new Resolution { width = 1280, height = 720 },
                    new Resolution { width = 1600, height = 900 },
                    new Resolution { width = 1920, height = 1080 },
                };
            }
        }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
        public static int masterTextureLimit { get; set; }
        public static int vSyncCount { get; set; } = 1;
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static ILogger logger { get; } = new Logger();

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message)
        {
            if (logger.logEnabled) Console.Out.WriteLine(Text(message));
        }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogWarning(object message)
        {
            if (logger.logEnabled) Console.Out.WriteLine(Text(message));
        }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogError(object message)
        {
            if (logger.logEnabled) Console.Error.WriteLine(Text(message));
        }

        public static void LogError(object message, Object context) { LogError(message); }

        internal static void LogException(Exception exception)
        {
            if (logger.logEnabled) Console.Error.WriteLine(exception);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestScene(sceneName); }
    }
}
